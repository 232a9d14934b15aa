/*
 * Lets DevExpress serialization write an IsQuery value as text by casting the object and using its
 * own ToString.
 */
using System;

namespace QlmWeb
{
    public class IsQueryTypeConverter : DevExpress.Utils.Serializing.Helpers.IOneTypeObjectConverter
    {
        public Type Type { get { return typeof(QlmServerUtils.IsQuery); } }
        
        public string ToString(object obj)
        {
            return ((QlmServerUtils.IsQuery)obj).ToString();
        }

        public object FromString(string str)
        {
            return null;
        }
    }
}
