/*
 * Collects column/value pairs and filter conditions, then renders them as INSERT, UPDATE or DELETE
 * text, or as a bare condition list, for one table. Callers first fill two lists through AddEntry
 * (values to write) and AddWhereEntry (conditions). They then call one of the Get methods, which
 * read those lists but never change them. Nothing in the class clears either list, so one instance
 * keeps piling up entries across calls. Keywords, quoting and separators all come from
 * StringTable, and the chosen SqlSyntax changes only how SqlNVarChar values are wrapped.
 */
using ZallaTra;
using System;
using System.Text;
using System.Linq;
using System.Collections;
namespace ZallaTra
{
public class IsSqlStatementBuilder
{
	/// <summary>
	/// Fixed at construction; every Get method checks it only for SqlNVarChar values, to pick a
	/// different opening wrapper.
	/// </summary>
	private ZallaTraFactory.SqlSyntax sqlSyntax;

	public string DoNotSet
	{
		get{return doNotSet;}
		set{doNotSet = value;}
	}

	/// <summary>
	/// While empty, it filters nothing; once set, AddEntry drops any value exactly equal to it,
	/// case-sensitively, while AddWhereEntry ignores it.
	/// </summary>
	private string doNotSet=string.Empty;

	/// <summary>
	/// One pending column or condition; SqlOperator and ComparisonOperator are read only when
	/// rendering where entries.
	/// </summary>
	internal class SqlEntry
	{
		public string FieldName;

		public string Value;

		public string SqlOperator;

		public string ComparisonOperator=StringTable.GetString2(706096);

		public IsSqlStatementBuilder.SqlType DataType;
	}

	/// <summary>
	/// Values for INSERT and UPDATE, kept in the order added; 10 is only the starting capacity.
	/// </summary>
	private System.Collections.ArrayList entries=new System.Collections.ArrayList(10);

	/// <summary>
	/// Conditions for UPDATE, DELETE and GetWhereClause, in the order added.
	/// </summary>
	private System.Collections.ArrayList whereEntries=new System.Collections.ArrayList(10);

	public enum SqlType 
	{SqlInt,SqlNVarChar,SqlBit,SqlDate,SqlNull}

	public IsSqlStatementBuilder(ZallaTraFactory.SqlSyntax sqlSyntax)
	{
		this.sqlSyntax=sqlSyntax;
	}

	public void AddEntry(string fld,string val,IsSqlStatementBuilder.SqlType sqlType,bool skipEmptyValue)
	{
		// -1 means no length limit.
		this.AddEntry(fld,val,sqlType,skipEmptyValue,-1);
	}

	public void AddEntry(string fld, string val, IsSqlStatementBuilder.SqlType sqlType, bool skipEmptyValue, int maxLength)
	{
		try
		{
			// A null value is dropped silently, even when skipEmptyValue is false.
			if (val == null)
			{
				return;
			}
			if (!string.IsNullOrEmpty(this.doNotSet))
			{
				if (val.Equals(this.DoNotSet))
				{
					return;
				}
			}
			if (skipEmptyValue)
			{
				if (val.Length == 0)
				{
					return;
				}
			}
			// A value matching this table string, in any letter case, is stored exactly as given:
			// it skips both truncation and the replacement below.
			if (string.Compare(val, StringTable.GetString2(693597), true) == 0)
			{
				IsSqlStatementBuilder.SqlEntry rawEntry = new IsSqlStatementBuilder.SqlEntry();
				rawEntry.FieldName = fld;
				rawEntry.Value = val;
				rawEntry.DataType = sqlType;
				this.entries.Add(rawEntry);
				return;
			}
			// Only SqlNVarChar values are cut; with maxLength 5, "abcdefgh" is stored as "abcde",
			// and the cut happens before the replacement.
			if (maxLength != -1 && sqlType == SqlType.SqlNVarChar && val.Length > maxLength)
			{
				val = val.Substring(0, maxLength);
			}
			IsSqlStatementBuilder.SqlEntry entry = new IsSqlStatementBuilder.SqlEntry();
			entry.FieldName = fld;
			entry.Value = val.Replace(StringTable.GetString2(693113), StringTable.GetString2(699448));
			entry.DataType = sqlType;
			this.entries.Add(entry);
		}
		catch
		{
		}
	}

	public void AddWhereEntry(string fld,string val,string sqlOperator,IsSqlStatementBuilder.SqlType sqlType,string comparisonOperator)
	{
		this.AddWhereEntry(fld,val,sqlOperator,sqlType,true,comparisonOperator);
	}

	public void AddWhereEntry(string fld,string val,string sqlOperator,IsSqlStatementBuilder.SqlType sqlType)
	{
		this.AddWhereEntry(fld,val,sqlOperator,sqlType,true, StringTable.GetString2(699013));
	}

	public void AddWhereEntry(string fld,string val,string sqlOperator,IsSqlStatementBuilder.SqlType sqlType,bool skipEmptyVal,string comparisonOperator)
	{
		try
		{
			// Entries are skipped only when the value is null or empty and skipEmptyVal is true;
			// otherwise a null value is stored as empty text.
			if(!(string.IsNullOrEmpty(val)&&skipEmptyVal))
			{
				IsSqlStatementBuilder.SqlEntry entry=new IsSqlStatementBuilder.SqlEntry();
				entry.FieldName=fld;
				entry.Value=(val ?? string.Empty).Replace(StringTable.GetString2(698963),StringTable.GetString2(698929));
				entry.SqlOperator=sqlOperator;
				entry.DataType=sqlType;
				entry.ComparisonOperator=comparisonOperator;
				whereEntries.Add(entry);
			}
		}
		catch
		{
		}
	}

	public string GetInsertSql(string table)
	{
		System.Text.StringBuilder stringBuilder=new System.Text.StringBuilder();
		// Columns and values are emitted in two passes over the same list, so the nth column lines
		// up with the nth value.
		stringBuilder.Append(string.Concat(StringTable.GetString2(698884),table,StringTable.GetString2(699377)));
		int num=entries.Count;
		IsSqlStatementBuilder.SqlEntry entry;
		for(int i=0;i<num;i++)
		{
			entry=(IsSqlStatementBuilder.SqlEntry) (entries[i]);
			stringBuilder.Append(entry.FieldName);
			// The separator goes only between items, so with no entries both lists come out empty
			// around the fixed text.
			if(i!=num - 1)
			{
				stringBuilder.Append(StringTable.GetString2(703645));
			}
		}
		stringBuilder.Append(StringTable.GetString2(703610));
		for(int i2=0;i2<num;i2++)
		{
			entry=(IsSqlStatementBuilder.SqlEntry) (entries[i2]);
			// Under Sql syntax an SqlNVarChar gets its own opening wrapper; SqlNull values are
			// written bare, and every other type is enclosed by the same string on both sides.
			if(entry.DataType==SqlType.SqlNVarChar && sqlSyntax==ZallaTraFactory.SqlSyntax.Sql)
			{
				stringBuilder.Append(string.Concat(StringTable.GetString2(703543), entry.Value, StringTable.GetString2(703812)));
			}
			else if(entry.DataType==SqlType.SqlNull)
			{
				stringBuilder.Append(entry.Value);
			}
			else
			{
				stringBuilder.Append(string.Concat(StringTable.GetString2(703812), entry.Value, StringTable.GetString2(703812)));
			}
			if(i2!=num - 1)
			{
				stringBuilder.Append(StringTable.GetString2(703645));
			}
		}
		stringBuilder.Append(StringTable.GetString2(703765));
		return stringBuilder.ToString();
	}

	public string GetUpdateSql(string table)
	{
		System.Text.StringBuilder stringBuilder=new System.Text.StringBuilder();
		// Only the value entries and where entries are used; a builder with no value entries still
		// yields the UPDATE lead-in.
		stringBuilder.Append(string.Concat(StringTable.GetString2(702397), table, StringTable.GetString2(701660)));
		int num=entries.Count;
		IsSqlStatementBuilder.SqlEntry entry;
		for(int i=0;i<num;i++)
		{
			entry=(IsSqlStatementBuilder.SqlEntry) (entries[i]);
			stringBuilder.Append(entry.FieldName);
			if(sqlSyntax==ZallaTraFactory.SqlSyntax.Sql && entry.DataType==IsSqlStatementBuilder.SqlType.SqlNVarChar)
			{
				stringBuilder.Append(string.Concat(StringTable.GetString2(701844),entry.Value,StringTable.GetString2(708285)));
			}
			else if(entry.DataType==IsSqlStatementBuilder.SqlType.SqlNull)
			{
				// SqlNull values follow their assignment text with no closing wrapper.
				stringBuilder.Append(string.Concat(StringTable.GetString2(707512), entry.Value));
			}
			else
			{
				stringBuilder.Append(string.Concat(StringTable.GetString2(707495), entry.Value, StringTable.GetString2(708285)));
			}
			if(i!=num - 1)
			{
				stringBuilder.Append(StringTable.GetString2(707332));
			}
		}
		num=whereEntries.Count;
		// The joining keyword is written only when at least one condition exists, so with none the
		// statement has no filter.
		if(num>0)
		{
			stringBuilder.Append(StringTable.GetString2(706778));
		}
		for(int i=0;i<num;i++)
		{
			entry=(IsSqlStatementBuilder.SqlEntry) (whereEntries[i]);
			stringBuilder.Append(entry.FieldName);
			stringBuilder.Append(entry.ComparisonOperator);
			if(entry.DataType==IsSqlStatementBuilder.SqlType.SqlNVarChar && sqlSyntax==ZallaTraFactory.SqlSyntax.Sql)
			{
				stringBuilder.Append(string.Concat(StringTable.GetString2(706184),entry.Value,StringTable.GetString2(708285)));
			}
			else
			{
				stringBuilder.Append(string.Concat(StringTable.GetString2(706170), entry.Value, StringTable.GetString2(708285)));
			}
			// The operator joining entry i and i+1 comes from entry i; with three conditions, the
			// first two operators are written and the third's is never read.
			if(i!=num - 1)
			{
				stringBuilder.Append(StringTable.GetString2(706752));
				stringBuilder.Append(entry.SqlOperator);
				stringBuilder.Append(StringTable.GetString2(706752));
			}
		}
		return stringBuilder.ToString();
	}

	public string GetDeleteSql(string table)
	{
		System.Text.StringBuilder stringBuilder=new System.Text.StringBuilder();
		// Value entries are ignored here; only the conditions shape the statement.
		stringBuilder.Append(string.Concat(StringTable.GetString2(706969), table, StringTable.GetString2(706928)));
		int count=whereEntries.Count;
		if(count>0)
		{
			stringBuilder.Append(StringTable.GetString2(706923));
		}
		for(int i=0;i<count;i++)
		{
			IsSqlStatementBuilder.SqlEntry entry=(IsSqlStatementBuilder.SqlEntry) (whereEntries[i]);
			stringBuilder.Append(entry.FieldName);
			stringBuilder.Append(entry.ComparisonOperator);
			if(entry.DataType==IsSqlStatementBuilder.SqlType.SqlNVarChar && sqlSyntax==ZallaTraFactory.SqlSyntax.Sql)
			{
				stringBuilder.Append(string.Concat(StringTable.GetString2(706184),entry.Value,StringTable.GetString2(706901)));
			}
			else
			{
				stringBuilder.Append(string.Concat(StringTable.GetString2(706170), entry.Value, StringTable.GetString2(706901)));
			}
			if(i!=count - 1)
			{
				stringBuilder.Append(StringTable.GetString2(706890));
				stringBuilder.Append(entry.SqlOperator);
				stringBuilder.Append(StringTable.GetString2(706890));
			}
		}
		return stringBuilder.ToString();
	}

	/// <summary>
	/// Renders the same condition list as GetUpdateSql and GetDeleteSql, with no leading keyword,
	/// and returns an empty string when there are no conditions.
	/// </summary>
	public string GetWhereClause()
	{
		System.Text.StringBuilder stringBuilder=new System.Text.StringBuilder();
		int num=whereEntries.Count;
		for(int i=0;i<num;i++)
		{
			IsSqlStatementBuilder.SqlEntry entry=(IsSqlStatementBuilder.SqlEntry) (whereEntries[i]);
			stringBuilder.Append(entry.FieldName);
			stringBuilder.Append(entry.ComparisonOperator);
			if(entry.DataType==IsSqlStatementBuilder.SqlType.SqlNVarChar && sqlSyntax==ZallaTraFactory.SqlSyntax.Sql)
			{
				// The closing wrapper here comes from a different table entry than the one used in
				// the UPDATE and DELETE condition loops.
				stringBuilder.Append(string.Concat(StringTable.GetString2(706184), entry.Value, StringTable.GetString2(706170)));
			}
			else
			{
				stringBuilder.Append(string.Concat(StringTable.GetString2(706170), entry.Value, StringTable.GetString2(706170)));
			}
			if(i!=num - 1)
			{
				stringBuilder.Append(StringTable.GetString2(706148));
				stringBuilder.Append(entry.SqlOperator);
				stringBuilder.Append(StringTable.GetString2(706148));
			}
		}
		return stringBuilder.ToString();
	}
}
}
