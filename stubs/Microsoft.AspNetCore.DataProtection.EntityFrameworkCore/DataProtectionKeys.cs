// Stand-in for Microsoft.AspNetCore.DataProtection.EntityFrameworkCore (no served version runs on net48):
// only the two types src/QlmServerHelper/Data/AppQlmDBContext.cs uses, a DbContext that keeps the
// data-protection keys and the row each key is kept in.
using Microsoft.EntityFrameworkCore;

namespace Microsoft.AspNetCore.DataProtection.EntityFrameworkCore
{
    /// <summary>A DbContext that keeps data-protection keys in its DataProtectionKeys table.</summary>
    public interface IDataProtectionKeyContext
    {
        DbSet<DataProtectionKey> DataProtectionKeys { get; }
    }

    /// <summary>One data-protection key: its XML element and the name it is kept under.</summary>
    public class DataProtectionKey
    {
        public int Id { get; set; }
        public string FriendlyName { get; set; }
        public string Xml { get; set; }
    }
}
