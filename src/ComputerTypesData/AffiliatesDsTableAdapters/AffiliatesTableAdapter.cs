using System.CodeDom.Compiler;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;

namespace QlmSvcLib.AffiliatesDsTableAdapters
{
    public partial class AffiliatesTableAdapter
    {
        [DebuggerNonUserCode]
        [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private void InitializeCommands()
        {
            commandSet = new OleDbCommand[16];
            commandSet[0] = new OleDbCommand();
            commandSet[0].Connection = this.Connection;
            commandSet[0].CommandText = ResourceStrings.GetString2(465431);
            commandSet[0].CommandType = CommandType.Text;
            
            commandSet[1] = new OleDbCommand();
            commandSet[1].Connection = this.Connection;
            commandSet[1].CommandText = ResourceStrings.GetString2(463802);
            commandSet[1].CommandType = CommandType.Text;
            commandSet[1].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(470858), OleDbType.VarWChar, 32, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(470858), DataRowVersion.Current, false, null));
            commandSet[1].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(470836), OleDbType.VarWChar, 50, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(470836), DataRowVersion.Current, false, null));
            commandSet[1].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(470251), OleDbType.BigInt, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(470251), DataRowVersion.Current, false, null));
            commandSet[1].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(470187), OleDbType.BigInt, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(470187), DataRowVersion.Current, false, null));
            commandSet[1].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(470055), OleDbType.BigInt, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(470055), DataRowVersion.Current, false, null));
            commandSet[1].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(470504), OleDbType.BigInt, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(470504), DataRowVersion.Current, false, null));
            commandSet[1].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(469695), OleDbType.VarWChar, int.MaxValue, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(469695), DataRowVersion.Current, false, null));
            commandSet[1].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(469431), OleDbType.Boolean, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(469431), DataRowVersion.Current, false, null));
            commandSet[1].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(468505), OleDbType.Boolean, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(468505), DataRowVersion.Current, false, null));
            commandSet[1].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(468489), OleDbType.Boolean, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(468489), DataRowVersion.Current, false, null));
            commandSet[1].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(468984), OleDbType.Boolean, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(468984), DataRowVersion.Current, false, null));
            commandSet[1].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(468982), OleDbType.Boolean, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(468982), DataRowVersion.Current, false, null));
            commandSet[1].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(468964), OleDbType.Boolean, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(468964), DataRowVersion.Current, false, null));
            commandSet[1].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(468934), OleDbType.Boolean, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(468934), DataRowVersion.Current, false, null));
            commandSet[1].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(468900), OleDbType.Boolean, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(468900), DataRowVersion.Current, false, null));
            commandSet[1].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(468878), OleDbType.Boolean, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(468878), DataRowVersion.Current, false, null));
            commandSet[1].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(468851), OleDbType.BigInt, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(468851), DataRowVersion.Current, false, null));
            commandSet[1].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(468821), OleDbType.Boolean, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(468821), DataRowVersion.Current, false, null));
            commandSet[1].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(467567), OleDbType.BigInt, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(467567), DataRowVersion.Current, false, null));
            commandSet[1].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(467541), OleDbType.Boolean, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(467541), DataRowVersion.Current, false, null));
            commandSet[1].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(467497), OleDbType.Boolean, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(467497), DataRowVersion.Current, false, null));
            commandSet[1].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(467487), OleDbType.BigInt, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(467487), DataRowVersion.Current, false, null));
            commandSet[1].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(474990), OleDbType.Boolean, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(474990), DataRowVersion.Current, false, null));
            commandSet[1].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(474937), OleDbType.Boolean, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(474937), DataRowVersion.Current, false, null));
            commandSet[1].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(474935), OleDbType.Boolean, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(474935), DataRowVersion.Current, false, null));
            commandSet[1].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(474535), OleDbType.Boolean, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(474535), DataRowVersion.Current, false, null));
            commandSet[1].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(474465), OleDbType.Boolean, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(474465), DataRowVersion.Current, false, null));
            commandSet[1].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(474441), OleDbType.VarWChar, int.MaxValue, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(474441), DataRowVersion.Current, false, null));
            commandSet[1].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(473427), OleDbType.VarWChar, int.MaxValue, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(473427), DataRowVersion.Current, false, null));
            commandSet[1].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(473404), OleDbType.BigInt, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(473404), DataRowVersion.Current, false, null));
            commandSet[1].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(473383), OleDbType.BigInt, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(473383), DataRowVersion.Current, false, null));
            commandSet[1].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(473364), OleDbType.BigInt, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(473364), DataRowVersion.Current, false, null));
            commandSet[1].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(472831), OleDbType.BigInt, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(472831), DataRowVersion.Current, false, null));
            commandSet[1].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(472799), OleDbType.BigInt, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(472799), DataRowVersion.Current, false, null));
            commandSet[1].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(472771), OleDbType.BigInt, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(472771), DataRowVersion.Current, false, null));
            commandSet[1].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(472758), OleDbType.Boolean, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(472758), DataRowVersion.Current, false, null));
            commandSet[1].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(472730), OleDbType.Boolean, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(472730), DataRowVersion.Current, false, null));
            commandSet[1].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(472702), OleDbType.Boolean, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(472702), DataRowVersion.Current, false, null));
            commandSet[1].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(472670), OleDbType.Date, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(472670), DataRowVersion.Current, false, null));
            commandSet[1].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(472633), OleDbType.BigInt, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(472633), DataRowVersion.Current, false, null));
            commandSet[1].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(472595), OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(472595), DataRowVersion.Current, false, null));
            commandSet[1].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(473085), OleDbType.Boolean, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(473085), DataRowVersion.Current, false, null));
            commandSet[1].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(473053), OleDbType.Boolean, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(473053), DataRowVersion.Current, false, null));
            commandSet[1].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(473014), OleDbType.Boolean, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(473014), DataRowVersion.Current, false, null));
            commandSet[1].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(472963), OleDbType.Boolean, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(472963), DataRowVersion.Current, false, null));
            commandSet[2] = new OleDbCommand();
            commandSet[2].Connection = this.Connection;
            commandSet[2].CommandText = ResourceStrings.GetString2(472916);
            commandSet[2].CommandType = CommandType.Text;
            commandSet[2].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(470858), OleDbType.VarWChar, 32, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(470858), DataRowVersion.Current, false, null));
            
            commandSet[3] = new OleDbCommand();
            commandSet[3].Connection = this.Connection;
            commandSet[3].CommandText = ResourceStrings.GetString2(472851);
            commandSet[3].CommandType = CommandType.Text;
            commandSet[3].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(470858), OleDbType.VarWChar, 32, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(470858), DataRowVersion.Original, false, null));
            
            commandSet[4] = new OleDbCommand();
            commandSet[4].Connection = this.Connection;
            commandSet[4].CommandText = ResourceStrings.GetString2(472285);
            commandSet[4].CommandType = CommandType.Text;
            
            commandSet[5] = new OleDbCommand();
            commandSet[5].Connection = this.Connection;
            commandSet[5].CommandText = ResourceStrings.GetString2(472233);
            commandSet[5].CommandType = CommandType.Text;
            
            commandSet[6] = new OleDbCommand();
            commandSet[6].Connection = this.Connection;
            commandSet[6].CommandText = ResourceStrings.GetString2(478882);
            commandSet[6].CommandType = CommandType.Text;
            commandSet[6].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(470858), OleDbType.VarWChar, 32, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(477315), DataRowVersion.Current, false, null));
            
            commandSet[7] = new OleDbCommand();
            commandSet[7].Connection = this.Connection;
            commandSet[7].CommandText = ResourceStrings.GetString2(477283);
            commandSet[7].CommandType = CommandType.Text;
            commandSet[7].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(472595), OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(472595), DataRowVersion.Current, false, null));
            
            commandSet[8] = new OleDbCommand();
            commandSet[8].Connection = this.Connection;
            commandSet[8].CommandText = ResourceStrings.GetString2(477158);
            commandSet[8].CommandType = CommandType.Text;
            
            commandSet[9] = new OleDbCommand();
            commandSet[9].Connection = this.Connection;
            commandSet[9].CommandText = ResourceStrings.GetString2(477091);
            commandSet[9].CommandType = CommandType.Text;
            
            commandSet[10] = new OleDbCommand();
            commandSet[10].Connection = this.Connection;
            commandSet[10].CommandText = ResourceStrings.GetString2(476057);
            commandSet[10].CommandType = CommandType.Text;
            
            commandSet[11] = new OleDbCommand();
            commandSet[11].Connection = this.Connection;
            commandSet[11].CommandText = ResourceStrings.GetString2(475390);
            commandSet[11].CommandType = CommandType.Text;
            commandSet[11].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(470858), OleDbType.VarWChar, 32, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(470858), DataRowVersion.Current, false, null));
            commandSet[11].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(470836), OleDbType.VarWChar, 50, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(470836), DataRowVersion.Current, false, null));
            commandSet[11].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(470251), OleDbType.BigInt, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(470251), DataRowVersion.Current, false, null));
            commandSet[11].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(470187), OleDbType.BigInt, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(470187), DataRowVersion.Current, false, null));
            commandSet[11].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(470055), OleDbType.BigInt, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(470055), DataRowVersion.Current, false, null));
            commandSet[11].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(470504), OleDbType.BigInt, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(470504), DataRowVersion.Current, false, null));
            commandSet[11].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(469695), OleDbType.VarWChar, int.MaxValue, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(469695), DataRowVersion.Current, false, null));
            commandSet[11].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(469431), OleDbType.Boolean, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(469431), DataRowVersion.Current, false, null));
            commandSet[11].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(468505), OleDbType.Boolean, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(468505), DataRowVersion.Current, false, null));
            commandSet[11].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(468489), OleDbType.Boolean, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(468489), DataRowVersion.Current, false, null));
            commandSet[11].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(468984), OleDbType.Boolean, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(468984), DataRowVersion.Current, false, null));
            commandSet[11].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(468964), OleDbType.Boolean, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(468964), DataRowVersion.Current, false, null));
            commandSet[11].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(468934), OleDbType.Boolean, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(468934), DataRowVersion.Current, false, null));
            commandSet[11].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(468900), OleDbType.Boolean, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(468900), DataRowVersion.Current, false, null));
            commandSet[11].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(468878), OleDbType.Boolean, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(468878), DataRowVersion.Current, false, null));
            commandSet[11].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(468851), OleDbType.BigInt, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(468851), DataRowVersion.Current, false, null));
            commandSet[11].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(468821), OleDbType.Boolean, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(468821), DataRowVersion.Current, false, null));
            commandSet[11].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(467567), OleDbType.BigInt, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(467567), DataRowVersion.Current, false, null));
            commandSet[11].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(467541), OleDbType.Boolean, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(467541), DataRowVersion.Current, false, null));
            commandSet[11].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(467497), OleDbType.Boolean, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(467497), DataRowVersion.Current, false, null));
            commandSet[11].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(467487), OleDbType.BigInt, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(467487), DataRowVersion.Current, false, null));
            commandSet[11].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(474990), OleDbType.Boolean, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(474990), DataRowVersion.Current, false, null));
            commandSet[11].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(468982), OleDbType.Boolean, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(468982), DataRowVersion.Current, false, null));
            commandSet[11].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(474937), OleDbType.Boolean, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(474937), DataRowVersion.Current, false, null));
            commandSet[11].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(474935), OleDbType.Boolean, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(474935), DataRowVersion.Current, false, null));
            commandSet[11].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(474535), OleDbType.Boolean, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(474535), DataRowVersion.Current, false, null));
            commandSet[11].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(474465), OleDbType.Boolean, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(474465), DataRowVersion.Current, false, null));
            commandSet[11].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(474441), OleDbType.VarWChar, int.MaxValue, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(474441), DataRowVersion.Current, false, null));
            commandSet[11].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(473427), OleDbType.VarWChar, int.MaxValue, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(473427), DataRowVersion.Current, false, null));
            commandSet[11].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(473404), OleDbType.BigInt, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(473404), DataRowVersion.Current, false, null));
            commandSet[11].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(473383), OleDbType.BigInt, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(473383), DataRowVersion.Current, false, null));
            commandSet[11].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(473364), OleDbType.BigInt, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(473364), DataRowVersion.Current, false, null));
            commandSet[11].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(472831), OleDbType.BigInt, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(472831), DataRowVersion.Current, false, null));
            commandSet[11].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(472799), OleDbType.BigInt, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(472799), DataRowVersion.Current, false, null));
            commandSet[11].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(472771), OleDbType.BigInt, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(472771), DataRowVersion.Current, false, null));
            commandSet[11].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(472758), OleDbType.Boolean, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(472758), DataRowVersion.Current, false, null));
            commandSet[11].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(472730), OleDbType.Boolean, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(472730), DataRowVersion.Current, false, null));
            commandSet[11].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(472702), OleDbType.Boolean, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(472702), DataRowVersion.Current, false, null));
            commandSet[11].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(472670), OleDbType.Date, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(472670), DataRowVersion.Current, false, null));
            commandSet[11].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(472633), OleDbType.BigInt, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(472633), DataRowVersion.Current, false, null));
            commandSet[11].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(472595), OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(472595), DataRowVersion.Current, false, null));
            commandSet[11].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(473085), OleDbType.Boolean, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(473085), DataRowVersion.Current, false, null));
            commandSet[11].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(473053), OleDbType.Boolean, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(473053), DataRowVersion.Current, false, null));
            commandSet[11].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(473014), OleDbType.Boolean, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(473014), DataRowVersion.Current, false, null));
            commandSet[11].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(472963), OleDbType.Boolean, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(472963), DataRowVersion.Current, false, null));
            commandSet[11].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(481773), OleDbType.VarChar, 1024, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(481754), DataRowVersion.Original, false, null));
            
            commandSet[12] = new OleDbCommand();
            commandSet[12].Connection = this.Connection;
            commandSet[12].CommandText = ResourceStrings.GetString2(481734);
            commandSet[12].CommandType = CommandType.Text;
            commandSet[12].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(470858), OleDbType.VarWChar, 32, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(470858), DataRowVersion.Current, false, null));
            commandSet[12].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(470836), OleDbType.VarWChar, 50, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(470836), DataRowVersion.Current, false, null));
            commandSet[12].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(470251), OleDbType.BigInt, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(470251), DataRowVersion.Current, false, null));
            commandSet[12].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(470187), OleDbType.BigInt, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(470187), DataRowVersion.Current, false, null));
            commandSet[12].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(470055), OleDbType.BigInt, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(470055), DataRowVersion.Current, false, null));
            commandSet[12].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(469695), OleDbType.VarWChar, int.MaxValue, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(469695), DataRowVersion.Current, false, null));
            commandSet[12].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(469431), OleDbType.Boolean, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(469431), DataRowVersion.Current, false, null));
            commandSet[12].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(468505), OleDbType.Boolean, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(468505), DataRowVersion.Current, false, null));
            commandSet[12].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(468489), OleDbType.Boolean, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(468489), DataRowVersion.Current, false, null));
            commandSet[12].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(468984), OleDbType.Boolean, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(468984), DataRowVersion.Current, false, null));
            commandSet[12].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(468964), OleDbType.Boolean, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(468964), DataRowVersion.Current, false, null));
            commandSet[12].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(468934), OleDbType.Boolean, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(468934), DataRowVersion.Current, false, null));
            commandSet[12].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(468900), OleDbType.Boolean, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(468900), DataRowVersion.Current, false, null));
            commandSet[12].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(468878), OleDbType.Boolean, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(468878), DataRowVersion.Current, false, null));
            commandSet[12].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(468851), OleDbType.BigInt, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(468851), DataRowVersion.Current, false, null));
            commandSet[12].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(468821), OleDbType.Boolean, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(468821), DataRowVersion.Current, false, null));
            commandSet[12].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(467567), OleDbType.BigInt, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(467567), DataRowVersion.Current, false, null));
            commandSet[12].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(467541), OleDbType.Boolean, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(467541), DataRowVersion.Current, false, null));
            commandSet[12].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(467497), OleDbType.Boolean, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(467497), DataRowVersion.Current, false, null));
            commandSet[12].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(467487), OleDbType.BigInt, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(467487), DataRowVersion.Current, false, null));
            commandSet[12].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(474990), OleDbType.Boolean, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(474990), DataRowVersion.Current, false, null));
            commandSet[12].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(468982), OleDbType.Boolean, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(468982), DataRowVersion.Current, false, null));
            commandSet[12].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(474937), OleDbType.Boolean, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(474937), DataRowVersion.Current, false, null));
            commandSet[12].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(474935), OleDbType.Boolean, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(474935), DataRowVersion.Current, false, null));
            commandSet[12].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(474535), OleDbType.Boolean, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(474535), DataRowVersion.Current, false, null));
            commandSet[12].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(474465), OleDbType.Boolean, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(474465), DataRowVersion.Current, false, null));
            commandSet[12].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(474441), OleDbType.VarWChar, int.MaxValue, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(474441), DataRowVersion.Current, false, null));
            commandSet[12].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(473427), OleDbType.VarWChar, int.MaxValue, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(473427), DataRowVersion.Current, false, null));
            commandSet[12].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(473404), OleDbType.BigInt, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(473404), DataRowVersion.Current, false, null));
            commandSet[12].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(473383), OleDbType.BigInt, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(473383), DataRowVersion.Current, false, null));
            commandSet[12].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(473364), OleDbType.BigInt, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(473364), DataRowVersion.Current, false, null));
            commandSet[12].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(472831), OleDbType.BigInt, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(472831), DataRowVersion.Current, false, null));
            commandSet[12].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(472799), OleDbType.BigInt, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(472799), DataRowVersion.Current, false, null));
            commandSet[12].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(472771), OleDbType.BigInt, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(472771), DataRowVersion.Current, false, null));
            commandSet[12].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(472758), OleDbType.Boolean, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(472758), DataRowVersion.Current, false, null));
            commandSet[12].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(472730), OleDbType.Boolean, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(472730), DataRowVersion.Current, false, null));
            commandSet[12].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(472702), OleDbType.Boolean, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(472702), DataRowVersion.Current, false, null));
            commandSet[12].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(472670), OleDbType.Date, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(472670), DataRowVersion.Current, false, null));
            commandSet[12].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(472633), OleDbType.BigInt, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(472633), DataRowVersion.Current, false, null));
            commandSet[12].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(472595), OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(472595), DataRowVersion.Current, false, null));
            commandSet[12].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(473085), OleDbType.Boolean, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(473085), DataRowVersion.Current, false, null));
            commandSet[12].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(473053), OleDbType.Boolean, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(473053), DataRowVersion.Current, false, null));
            commandSet[12].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(473014), OleDbType.Boolean, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(473014), DataRowVersion.Current, false, null));
            commandSet[12].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(472963), OleDbType.Boolean, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(472963), DataRowVersion.Current, false, null));
            commandSet[12].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(486786), OleDbType.VarChar, 1024, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(481754), DataRowVersion.Original, false, null));
            
            commandSet[13] = new OleDbCommand();
            commandSet[13].Connection = this.Connection;
            commandSet[13].CommandText = ResourceStrings.GetString2(486684);
            commandSet[13].CommandType = CommandType.Text;
            commandSet[13].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(470504), OleDbType.BigInt, 8, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(470504), DataRowVersion.Current, false, null));
            commandSet[13].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(485131), OleDbType.BigInt, 8, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(485131), DataRowVersion.Current, false, null));
            commandSet[13].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(484561), OleDbType.VarWChar, 32, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(470858), DataRowVersion.Original, false, null));
            
            commandSet[14] = new OleDbCommand();
            commandSet[14].Connection = this.Connection;
            commandSet[14].CommandText = ResourceStrings.GetString2(484516);
            commandSet[14].CommandType = CommandType.Text;
            commandSet[14].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(470504), OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(470504), DataRowVersion.Current, false, null));
            commandSet[14].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(558823), OleDbType.Integer, 0, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(558823), DataRowVersion.Current, false, null));
            commandSet[14].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(484561), OleDbType.VarWChar, 32, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(470858), DataRowVersion.Original, false, null));
            
            commandSet[15] = new OleDbCommand();
            commandSet[15].Connection = this.Connection;
            commandSet[15].CommandText = ResourceStrings.GetString2(558709);
            commandSet[15].CommandType = CommandType.Text;
            commandSet[15].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(470504), OleDbType.BigInt, 8, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(470504), DataRowVersion.Current, false, null));
            commandSet[15].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(558940), OleDbType.BigInt, 8, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(558940), DataRowVersion.Current, false, null));
            commandSet[15].Parameters.Add(new OleDbParameter(ResourceStrings.GetString2(484561), OleDbType.VarWChar, 32, ParameterDirection.Input, 0, 0, ResourceStrings.GetString2(470858), DataRowVersion.Original, false, null));
        }
    }
}
