using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace QlmSvcLib
{
	[Serializable]
	[DesignerCategory("code")]
	[ToolboxItem(true)]
	[XmlSchemaProvider("GetTypedDataSetSchema")]
	[XmlRoot("LicenseKeysRepairDs")]
	[System.ComponentModel.Design.HelpKeyword("vs.data.DataSet")]
	public class LicenseKeysRepairDs : DataSet
	{
		private LicenseKeysRepairDataTable tableLicenseKeysRepair;
		private SchemaSerializationMode schemaSerializationMode = SchemaSerializationMode.IncludeSchema;

		[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
		public LicenseKeysRepairDs()
		{
			BeginInit();
			InitClass();
			CollectionChangeEventHandler schemaChangedHandler = new CollectionChangeEventHandler(SchemaChanged);
			base.Tables.CollectionChanged += schemaChangedHandler;
			base.Relations.CollectionChanged += schemaChangedHandler;
			EndInit();
		}

		[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
		protected LicenseKeysRepairDs(SerializationInfo info, StreamingContext context) : base(info, context, false)
		{
			if (IsBinarySerialized(info, context))
			{
				BindLicenseKeysRepairTable(false);
				CollectionChangeEventHandler binaryHandler = new CollectionChangeEventHandler(SchemaChanged);
				Tables.CollectionChanged += binaryHandler;
				Relations.CollectionChanged += binaryHandler;
				return;
			}
			string schemaText = (string)info.GetValue(StringTable.GetString2(301945), typeof(string));
			if (DetermineSchemaSerializationMode(info, context) == SchemaSerializationMode.IncludeSchema)
			{
				DataSet source = new DataSet();
				source.ReadXmlSchema(new XmlTextReader(new StringReader(schemaText)));
				if (source.Tables[StringTable.GetString2(301933)] != null)
				{
					base.Tables.Add(new LicenseKeysRepairDataTable(source.Tables[StringTable.GetString2(301933)]));
				}
				DataSetName = source.DataSetName;
				Prefix = source.Prefix;
				Namespace = source.Namespace;
				Locale = source.Locale;
				CaseSensitive = source.CaseSensitive;
				EnforceConstraints = source.EnforceConstraints;
				Merge(source, false, MissingSchemaAction.Add);
				InitializeTables();
			}
			else
			{
				ReadXmlSchema(new XmlTextReader(new StringReader(schemaText)));
			}
			GetSerializationData(info, context);
			CollectionChangeEventHandler schemaChangedHandler = new CollectionChangeEventHandler(SchemaChanged);
			base.Tables.CollectionChanged += schemaChangedHandler;
			Relations.CollectionChanged += schemaChangedHandler;
		}

		[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public LicenseKeysRepairDataTable LicenseKeysRepair
		{
			get { return tableLicenseKeysRepair; }
		}

		[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public override SchemaSerializationMode SchemaSerializationMode
		{
			get { return schemaSerializationMode; }
			set { schemaSerializationMode = value; }
		}

		[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new DataTableCollection Tables
		{
			get { return base.Tables; }
		}

		[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new DataRelationCollection Relations
		{
			get { return base.Relations; }
		}

		[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
		protected override void InitializeDerivedDataSet()
		{
			BeginInit();
			InitClass();
			EndInit();
		}

		[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
		public override DataSet Clone()
		{
			LicenseKeysRepairDs copy = (LicenseKeysRepairDs)base.Clone();
			copy.InitializeTables();
			copy.SchemaSerializationMode = SchemaSerializationMode;
			return copy;
		}

		[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
		protected override bool ShouldSerializeTables()
		{
			return false;
		}

		[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
		protected override bool ShouldSerializeRelations()
		{
			return false;
		}

		[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
		protected override void ReadXmlSerializable(XmlReader reader)
		{
			if (DetermineSchemaSerializationMode(reader) == SchemaSerializationMode.IncludeSchema)
			{
				Reset();
				DataSet source = new DataSet();
				source.ReadXml(reader);
				if (source.Tables[StringTable.GetString2(301883)] != null)
				{
					base.Tables.Add(new LicenseKeysRepairDataTable(source.Tables[StringTable.GetString2(301883)]));
				}
				DataSetName = source.DataSetName;
				Prefix = source.Prefix;
				Namespace = source.Namespace;
				Locale = source.Locale;
				CaseSensitive = source.CaseSensitive;
				EnforceConstraints = source.EnforceConstraints;
				Merge(source, false, MissingSchemaAction.Add);
				InitializeTables();
				return;
			}
			ReadXml(reader);
			InitializeTables();
		}

		[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
		protected override XmlSchema GetSchemaSerializable()
		{
			MemoryStream stream = new MemoryStream();
			WriteXmlSchema(new XmlTextWriter(stream, null));
			stream.Position = 0L;
			return XmlSchema.Read(new XmlTextReader(stream), null);
		}

		[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
		internal void InitializeTables()
		{
			BindLicenseKeysRepairTable(true);
		}

		[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
		internal void BindLicenseKeysRepairTable(bool initTable)
		{
			tableLicenseKeysRepair = (LicenseKeysRepairDataTable)base.Tables[StringTable.GetString2(301305)];
			if (initTable && tableLicenseKeysRepair != null)
			{
				tableLicenseKeysRepair.InitializeColumns();
			}
		}

		[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
		private void InitClass()
		{
			DataSetName = StringTable.GetString2(301550);
			Prefix = "";
			Namespace = StringTable.GetString2(300642);
			EnforceConstraints = true;
			SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
			tableLicenseKeysRepair = new LicenseKeysRepairDataTable();
			base.Tables.Add(tableLicenseKeysRepair);
		}

		[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
		private bool ShouldSerializeLicenseKeysRepair()
		{
			return false;
		}

		[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
		private void SchemaChanged(object sender, CollectionChangeEventArgs e)
		{
			if (e.Action == CollectionChangeAction.Remove)
			{
				InitializeTables();
			}
		}

		[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
		public static XmlSchemaComplexType GetTypedDataSetSchema(XmlSchemaSet xs)
		{
			LicenseKeysRepairDs dataSet = new LicenseKeysRepairDs();
			XmlSchemaComplexType type = new XmlSchemaComplexType();
			XmlSchemaSequence sequence = new XmlSchemaSequence();
			XmlSchemaAny any = new XmlSchemaAny();
			any.Namespace = dataSet.Namespace;
			sequence.Items.Add(any);
			type.Particle = sequence;
			XmlSchema dataSetSchema = dataSet.GetSchemaSerializable();
			if (xs.Contains(dataSetSchema.TargetNamespace))
			{
				MemoryStream ownSchema = new MemoryStream();
				MemoryStream otherSchema = new MemoryStream();
				try
				{
					dataSetSchema.Write(ownSchema);
					IEnumerator schemas = xs.Schemas(dataSetSchema.TargetNamespace).GetEnumerator();
					while (schemas.MoveNext())
					{
						XmlSchema schema = (XmlSchema)schemas.Current;
						otherSchema.SetLength(0L);
						schema.Write(otherSchema);
						if (ownSchema.Length != otherSchema.Length)
						{
							continue;
						}
						ownSchema.Position = 0L;
						otherSchema.Position = 0L;
						while (ownSchema.Position != ownSchema.Length && ownSchema.ReadByte() == otherSchema.ReadByte())
						{
						}
						if (ownSchema.Position == ownSchema.Length)
						{
							return type;
						}
					}
				}
				finally
				{
					if (ownSchema != null)
					{
						ownSchema.Close();
					}
					if (otherSchema != null)
					{
						otherSchema.Close();
					}
				}
			}
			xs.Add(dataSetSchema);
			return type;
		}

		[Serializable]
		[XmlSchemaProvider("GetTypedTableSchema")]
		public class LicenseKeysRepairDataTable : TypedTableBase<LicenseKeysRepairRow>
		{
			private DataColumn columnID;
			private DataColumn columnActivationKey;
			private DataColumn columnComputerKey;
			private DataColumn columnComputerID;
			private DataColumn columnUserID;
			private DataColumn columnProductID;
			private DataColumn columnMajorVersion;
			private DataColumn columnMinorVersion;
			private DataColumn columnOrderDate;
			private DataColumn columnActivationDate;
			private DataColumn columnLastAccessedDate;
			private DataColumn columnActivationCount;
			private DataColumn columnOrderID;
			private DataColumn columnComment;
			private DataColumn columnMaintenanceRenewalDate;
			private DataColumn columnGenericLicense;
			private DataColumn columnReleaseCount;
			private DataColumn columnReleaseDate;
			private DataColumn columnNumLicenses;
			private DataColumn columnAvailableLicenses;
			private DataColumn columnComputerName;
			private DataColumn columnClientVersion;
			private DataColumn columnDisabled;
			private DataColumn columnUserData1;
			private DataColumn columnAffiliateID;
			private DataColumn columnReceiptID;
			private DataColumn columnMaintenancePlanNotification;
			private DataColumn columnSubscriptionExpiryDate;
			private DataColumn columnFloatingSeats;
			private DataColumn columnFloatingLicenseLocation;
			private DataColumn columnCreationDate;
			private DataColumn columnIP_Address;
			private DataColumn columnFeatures;
			private DataColumn columnProperties;
			private DataColumn columnSubscriptionDuration;
			private DataColumn columnComputerType;
			private DataColumn columnBundleID;
			private DataColumn columnLegacyKey;
			private DataColumn columnMaxReleaseCount;
			private DataColumn columnMaxReleasePeriodInDays;
			private DataColumn columnOrganizationID;
			private DataColumn columnOfflineExpiryDate;
			private DataColumn columnOrderStatus;
			private DataColumn columnLicenseModel;

			private static DateTime maintenanceRenewalDateDefault = DateTime.Parse(StringTable.GetString2(266368));

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public LicenseKeysRepairDataTable()
			{
				TableName = StringTable.GetString2(225748);
				BeginInit();
				InitClass();
				EndInit();
			}

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			internal LicenseKeysRepairDataTable(DataTable table)
			{
				TableName = table.TableName;
				if (table.CaseSensitive != table.DataSet.CaseSensitive)
				{
					CaseSensitive = table.CaseSensitive;
				}
				if (table.Locale.ToString() != table.DataSet.Locale.ToString())
				{
					Locale = table.Locale;
				}
				if (table.Namespace != table.DataSet.Namespace)
				{
					Namespace = table.Namespace;
				}
				Prefix = table.Prefix;
				MinimumCapacity = table.MinimumCapacity;
			}

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			protected LicenseKeysRepairDataTable(SerializationInfo info, StreamingContext context) : base(info, context)
			{
				InitializeColumns();
			}

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public DataColumn IDColumn { get { return columnID; } }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public DataColumn ActivationKeyColumn { get { return columnActivationKey; } }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public DataColumn ComputerKeyColumn { get { return columnComputerKey; } }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public DataColumn ComputerIDColumn { get { return columnComputerID; } }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public DataColumn UserIDColumn { get { return columnUserID; } }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public DataColumn ProductIDColumn { get { return columnProductID; } }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public DataColumn MajorVersionColumn { get { return columnMajorVersion; } }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public DataColumn MinorVersionColumn { get { return columnMinorVersion; } }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public DataColumn OrderDateColumn { get { return columnOrderDate; } }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public DataColumn ActivationDateColumn { get { return columnActivationDate; } }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public DataColumn LastAccessedDateColumn { get { return columnLastAccessedDate; } }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public DataColumn ActivationCountColumn { get { return columnActivationCount; } }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public DataColumn OrderIDColumn { get { return columnOrderID; } }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public DataColumn CommentColumn { get { return columnComment; } }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public DataColumn MaintenanceRenewalDateColumn { get { return columnMaintenanceRenewalDate; } }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public DataColumn GenericLicenseColumn { get { return columnGenericLicense; } }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public DataColumn ReleaseCountColumn { get { return columnReleaseCount; } }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public DataColumn ReleaseDateColumn { get { return columnReleaseDate; } }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public DataColumn NumLicensesColumn { get { return columnNumLicenses; } }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public DataColumn AvailableLicensesColumn { get { return columnAvailableLicenses; } }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public DataColumn ComputerNameColumn { get { return columnComputerName; } }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public DataColumn ClientVersionColumn { get { return columnClientVersion; } }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public DataColumn DisabledColumn { get { return columnDisabled; } }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public DataColumn UserData1Column { get { return columnUserData1; } }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public DataColumn AffiliateIDColumn { get { return columnAffiliateID; } }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public DataColumn ReceiptIDColumn { get { return columnReceiptID; } }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public DataColumn MaintenancePlanNotificationColumn { get { return columnMaintenancePlanNotification; } }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public DataColumn SubscriptionExpiryDateColumn { get { return columnSubscriptionExpiryDate; } }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public DataColumn FloatingSeatsColumn { get { return columnFloatingSeats; } }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public DataColumn FloatingLicenseLocationColumn { get { return columnFloatingLicenseLocation; } }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public DataColumn CreationDateColumn { get { return columnCreationDate; } }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public DataColumn IP_AddressColumn { get { return columnIP_Address; } }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public DataColumn FeaturesColumn { get { return columnFeatures; } }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public DataColumn PropertiesColumn { get { return columnProperties; } }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public DataColumn SubscriptionDurationColumn { get { return columnSubscriptionDuration; } }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public DataColumn ComputerTypeColumn { get { return columnComputerType; } }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public DataColumn BundleIDColumn { get { return columnBundleID; } }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public DataColumn LegacyKeyColumn { get { return columnLegacyKey; } }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public DataColumn MaxReleaseCountColumn { get { return columnMaxReleaseCount; } }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public DataColumn MaxReleasePeriodInDaysColumn { get { return columnMaxReleasePeriodInDays; } }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public DataColumn OrganizationIDColumn { get { return columnOrganizationID; } }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public DataColumn OfflineExpiryDateColumn { get { return columnOfflineExpiryDate; } }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public DataColumn OrderStatusColumn { get { return columnOrderStatus; } }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public DataColumn LicenseModelColumn { get { return columnLicenseModel; } }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			[Browsable(false)]
			public int Count
			{
				get { return Rows.Count; }
			}

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public LicenseKeysRepairRow this[int index]
			{
				get { return (LicenseKeysRepairRow)Rows[index]; }
			}

			[GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public event LicenseKeysRepairRowChangeEventHandler LicenseKeysRepairRowChanging;

			[GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public event LicenseKeysRepairRowChangeEventHandler LicenseKeysRepairRowChanged;

			[GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public event LicenseKeysRepairRowChangeEventHandler LicenseKeysRepairRowDeleting;

			[GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public event LicenseKeysRepairRowChangeEventHandler LicenseKeysRepairRowDeleted;

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void AddLicenseKeysRepairRow(LicenseKeysRepairRow row)
			{
				Rows.Add(row);
			}

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public LicenseKeysRepairRow AddLicenseKeysRepairRow(string ActivationKey, string ComputerKey, string ComputerID, int UserID, int ProductID, string MajorVersion, string MinorVersion, DateTime OrderDate, DateTime ActivationDate, DateTime LastAccessedDate, int ActivationCount, string OrderID, string Comment, DateTime MaintenanceRenewalDate, bool GenericLicense, int ReleaseCount, DateTime ReleaseDate, int NumLicenses, int AvailableLicenses, string ComputerName, string ClientVersion, bool Disabled, string UserData1, string AffiliateID, string ReceiptID, bool MaintenancePlanNotification, DateTime SubscriptionExpiryDate, int FloatingSeats, string FloatingLicenseLocation, DateTime CreationDate, string IP_Address, string Features, string Properties, int SubscriptionDuration, int ComputerType, string BundleID, string LegacyKey, int MaxReleaseCount, int MaxReleasePeriodInDays, int OrganizationID, DateTime OfflineExpiryDate, long OrderStatus, long LicenseModel)
			{
				LicenseKeysRepairRow row = (LicenseKeysRepairRow)NewRow();
				row.ItemArray = new object[]
				{
					null, ActivationKey, ComputerKey, ComputerID, UserID, ProductID, MajorVersion, MinorVersion, OrderDate, ActivationDate,
					LastAccessedDate, ActivationCount, OrderID, Comment, MaintenanceRenewalDate, GenericLicense, ReleaseCount, ReleaseDate, NumLicenses, AvailableLicenses,
					ComputerName, ClientVersion, Disabled, UserData1, AffiliateID, ReceiptID, MaintenancePlanNotification, SubscriptionExpiryDate, FloatingSeats, FloatingLicenseLocation,
					CreationDate, IP_Address, Features, Properties, SubscriptionDuration, ComputerType, BundleID, LegacyKey, MaxReleaseCount, MaxReleasePeriodInDays,
					OrganizationID, OfflineExpiryDate, OrderStatus, LicenseModel
				};
				Rows.Add(row);
				return row;
			}

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public LicenseKeysRepairRow FindByID(int ID)
			{
				return (LicenseKeysRepairRow)Rows.Find(new object[] { ID });
			}

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public override DataTable Clone()
			{
				LicenseKeysRepairDataTable copy = (LicenseKeysRepairDataTable)base.Clone();
				copy.InitializeColumns();
				return copy;
			}

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			protected override DataTable CreateInstance()
			{
				return new LicenseKeysRepairDataTable();
			}

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			internal void InitializeColumns()
			{
				columnID = Columns[StringTable.GetString2(225634)];
				columnActivationKey = Columns[StringTable.GetString2(297279)];
				columnComputerKey = Columns[StringTable.GetString2(297254)];
				columnComputerID = Columns[StringTable.GetString2(296703)];
				columnUserID = Columns[StringTable.GetString2(296682)];
				columnProductID = Columns[StringTable.GetString2(296673)];
				columnMajorVersion = Columns[StringTable.GetString2(296667)];
				columnMinorVersion = Columns[StringTable.GetString2(296605)];
				columnOrderDate = Columns[StringTable.GetString2(296586)];
				columnActivationDate = Columns[StringTable.GetString2(296580)];
				columnLastAccessedDate = Columns[StringTable.GetString2(296563)];
				columnActivationCount = Columns[StringTable.GetString2(296515)];
				columnOrderID = Columns[StringTable.GetString2(296499)];
				columnComment = Columns[StringTable.GetString2(296491)];
				columnMaintenanceRenewalDate = Columns[StringTable.GetString2(296483)];
				columnGenericLicense = Columns[StringTable.GetString2(295253)];
				columnReleaseCount = Columns[StringTable.GetString2(302617)];
				columnReleaseDate = Columns[StringTable.GetString2(300118)];
				columnNumLicenses = Columns[StringTable.GetString2(300038)];
				columnAvailableLicenses = Columns[StringTable.GetString2(306645)];
				columnComputerName = Columns[StringTable.GetString2(306631)];
				columnClientVersion = Columns[StringTable.GetString2(306612)];
				columnDisabled = Columns[StringTable.GetString2(306594)];
				columnUserData1 = Columns[StringTable.GetString2(306587)];
				columnAffiliateID = Columns[StringTable.GetString2(306581)];
				columnReceiptID = Columns[StringTable.GetString2(306561)];
				columnMaintenancePlanNotification = Columns[StringTable.GetString2(306555)];
				columnSubscriptionExpiryDate = Columns[StringTable.GetString2(306535)];
				columnFloatingSeats = Columns[StringTable.GetString2(306510)];
				columnFloatingLicenseLocation = Columns[StringTable.GetString2(306492)];
				columnCreationDate = Columns[StringTable.GetString2(311145)];
				columnIP_Address = Columns[StringTable.GetString2(308879)];
				columnFeatures = Columns[StringTable.GetString2(308749)];
				columnProperties = Columns[StringTable.GetString2(308742)];
				columnSubscriptionDuration = Columns[StringTable.GetString2(309233)];
				columnComputerType = Columns[StringTable.GetString2(309222)];
				columnBundleID = Columns[StringTable.GetString2(309203)];
				columnLegacyKey = Columns[StringTable.GetString2(309196)];
				columnMaxReleaseCount = Columns[StringTable.GetString2(309171)];
				columnMaxReleasePeriodInDays = Columns[StringTable.GetString2(309155)];
				columnOrganizationID = Columns[StringTable.GetString2(309130)];
				columnOfflineExpiryDate = Columns[StringTable.GetString2(308997)];
				columnOrderStatus = Columns[StringTable.GetString2(308471)];
				columnLicenseModel = Columns[StringTable.GetString2(308451)];
			}

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			private void InitClass()
			{
				columnID = new DataColumn(StringTable.GetString2(308431), typeof(int), null, MappingType.Element);
				Columns.Add(columnID);
				columnActivationKey = new DataColumn(StringTable.GetString2(308403), typeof(string), null, MappingType.Element);
				Columns.Add(columnActivationKey);
				columnComputerKey = new DataColumn(StringTable.GetString2(308252), typeof(string), null, MappingType.Element);
				Columns.Add(columnComputerKey);
				columnComputerID = new DataColumn(StringTable.GetString2(308232), typeof(string), null, MappingType.Element);
				Columns.Add(columnComputerID);
				columnUserID = new DataColumn(StringTable.GetString2(308227), typeof(int), null, MappingType.Element);
				Columns.Add(columnUserID);
				columnProductID = new DataColumn(StringTable.GetString2(315274), typeof(int), null, MappingType.Element);
				Columns.Add(columnProductID);
				columnMajorVersion = new DataColumn(StringTable.GetString2(315138), typeof(string), null, MappingType.Element);
				Columns.Add(columnMajorVersion);
				columnMinorVersion = new DataColumn(StringTable.GetString2(314521), typeof(string), null, MappingType.Element);
				Columns.Add(columnMinorVersion);
				columnOrderDate = new DataColumn(StringTable.GetString2(318220), typeof(DateTime), null, MappingType.Element);
				Columns.Add(columnOrderDate);
				columnActivationDate = new DataColumn(StringTable.GetString2(317684), typeof(DateTime), null, MappingType.Element);
				Columns.Add(columnActivationDate);
				columnLastAccessedDate = new DataColumn(StringTable.GetString2(316299), typeof(DateTime), null, MappingType.Element);
				Columns.Add(columnLastAccessedDate);
				columnActivationCount = new DataColumn(StringTable.GetString2(315902), typeof(int), null, MappingType.Element);
				Columns.Add(columnActivationCount);
				columnOrderID = new DataColumn(StringTable.GetString2(315855), typeof(string), null, MappingType.Element);
				Columns.Add(columnOrderID);
				columnComment = new DataColumn(StringTable.GetString2(315698), typeof(string), null, MappingType.Element);
				Columns.Add(columnComment);
				columnMaintenanceRenewalDate = new DataColumn(StringTable.GetString2(323239), typeof(DateTime), null, MappingType.Element);
				Columns.Add(columnMaintenanceRenewalDate);
				columnGenericLicense = new DataColumn(StringTable.GetString2(323214), typeof(bool), null, MappingType.Element);
				Columns.Add(columnGenericLicense);
				columnReleaseCount = new DataColumn(StringTable.GetString2(323161), typeof(int), null, MappingType.Element);
				Columns.Add(columnReleaseCount);
				columnReleaseDate = new DataColumn(StringTable.GetString2(323158), typeof(DateTime), null, MappingType.Element);
				Columns.Add(columnReleaseDate);
				columnNumLicenses = new DataColumn(StringTable.GetString2(323142), typeof(int), null, MappingType.Element);
				Columns.Add(columnNumLicenses);
				columnAvailableLicenses = new DataColumn(StringTable.GetString2(326577), typeof(int), null, MappingType.Element);
				Columns.Add(columnAvailableLicenses);
				columnComputerName = new DataColumn(StringTable.GetString2(325490), typeof(string), null, MappingType.Element);
				Columns.Add(columnComputerName);
				columnClientVersion = new DataColumn(StringTable.GetString2(325487), typeof(string), null, MappingType.Element);
				Columns.Add(columnClientVersion);
				columnDisabled = new DataColumn(StringTable.GetString2(325415), typeof(bool), null, MappingType.Element);
				Columns.Add(columnDisabled);
				columnUserData1 = new DataColumn(StringTable.GetString2(325392), typeof(string), null, MappingType.Element);
				Columns.Add(columnUserData1);
				columnAffiliateID = new DataColumn(StringTable.GetString2(325386), typeof(string), null, MappingType.Element);
				Columns.Add(columnAffiliateID);
				columnReceiptID = new DataColumn(StringTable.GetString2(325382), typeof(string), null, MappingType.Element);
				Columns.Add(columnReceiptID);
				columnMaintenancePlanNotification = new DataColumn(StringTable.GetString2(265709), typeof(bool), null, MappingType.Element);
				Columns.Add(columnMaintenancePlanNotification);
				columnSubscriptionExpiryDate = new DataColumn(StringTable.GetString2(265545), typeof(DateTime), null, MappingType.Element);
				Columns.Add(columnSubscriptionExpiryDate);
				columnFloatingSeats = new DataColumn(StringTable.GetString2(265198), typeof(int), null, MappingType.Element);
				Columns.Add(columnFloatingSeats);
				columnFloatingLicenseLocation = new DataColumn(StringTable.GetString2(265074), typeof(string), null, MappingType.Element);
				Columns.Add(columnFloatingLicenseLocation);
				columnCreationDate = new DataColumn(StringTable.GetString2(264400), typeof(DateTime), null, MappingType.Element);
				Columns.Add(columnCreationDate);
				columnIP_Address = new DataColumn(StringTable.GetString2(264373), typeof(string), null, MappingType.Element);
				Columns.Add(columnIP_Address);
				columnFeatures = new DataColumn(StringTable.GetString2(264257), typeof(string), null, MappingType.Element);
				Columns.Add(columnFeatures);
				columnProperties = new DataColumn(StringTable.GetString2(264218), typeof(string), null, MappingType.Element);
				Columns.Add(columnProperties);
				columnSubscriptionDuration = new DataColumn(StringTable.GetString2(263875), typeof(int), null, MappingType.Element);
				Columns.Add(columnSubscriptionDuration);
				columnComputerType = new DataColumn(StringTable.GetString2(263848), typeof(int), null, MappingType.Element);
				Columns.Add(columnComputerType);
				columnBundleID = new DataColumn(StringTable.GetString2(263845), typeof(string), null, MappingType.Element);
				Columns.Add(columnBundleID);
				columnLegacyKey = new DataColumn(StringTable.GetString2(263838), typeof(string), null, MappingType.Element);
				Columns.Add(columnLegacyKey);
				columnMaxReleaseCount = new DataColumn(StringTable.GetString2(263801), typeof(int), null, MappingType.Element);
				Columns.Add(columnMaxReleaseCount);
				columnMaxReleasePeriodInDays = new DataColumn(StringTable.GetString2(263769), typeof(int), null, MappingType.Element);
				Columns.Add(columnMaxReleasePeriodInDays);
				columnOrganizationID = new DataColumn(StringTable.GetString2(264079), typeof(int), null, MappingType.Element);
				Columns.Add(columnOrganizationID);
				columnOfflineExpiryDate = new DataColumn(StringTable.GetString2(264062), typeof(DateTime), null, MappingType.Element);
				Columns.Add(columnOfflineExpiryDate);
				columnOrderStatus = new DataColumn(StringTable.GetString2(264032), typeof(long), null, MappingType.Element);
				Columns.Add(columnOrderStatus);
				columnLicenseModel = new DataColumn(StringTable.GetString2(264010), typeof(long), null, MappingType.Element);
				Columns.Add(columnLicenseModel);
				Constraints.Add(new UniqueConstraint(StringTable.GetString2(263942), new DataColumn[] { columnID }, true));
				columnID.AutoIncrement = true;
				columnID.AllowDBNull = false;
				columnID.Unique = true;
				columnActivationKey.MaxLength = 255;
				columnComputerKey.MaxLength = 255;
				columnComputerID.MaxLength = 255;
				columnMajorVersion.MaxLength = 50;
				columnMinorVersion.MaxLength = 50;
				columnLastAccessedDate.DateTimeMode = DataSetDateTime.Utc;
				columnOrderID.MaxLength = 50;
				columnComment.MaxLength = 4000;
				columnMaintenanceRenewalDate.DefaultValue = maintenanceRenewalDateDefault;
				columnComputerName.MaxLength = 255;
				columnClientVersion.MaxLength = 50;
				columnUserData1.MaxLength = int.MaxValue;
				columnAffiliateID.MaxLength = 536870910;
				columnReceiptID.MaxLength = 50;
				columnMaintenancePlanNotification.ReadOnly = true;
				columnFloatingLicenseLocation.MaxLength = 255;
				columnIP_Address.MaxLength = 50;
				columnFeatures.MaxLength = 50;
				columnProperties.MaxLength = 1073741823;
				columnBundleID.MaxLength = 50;
				columnLegacyKey.MaxLength = 255;
			}

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public LicenseKeysRepairRow NewLicenseKeysRepairRow()
			{
				return (LicenseKeysRepairRow)NewRow();
			}

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new LicenseKeysRepairRow(builder);
			}

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			protected override Type GetRowType()
			{
				return typeof(LicenseKeysRepairRow);
			}

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			protected override void OnRowChanged(DataRowChangeEventArgs e)
			{
				base.OnRowChanged(e);
				if (LicenseKeysRepairRowChanged != null)
				{
					LicenseKeysRepairRowChanged(this, new LicenseKeysRepairRowChangeEvent((LicenseKeysRepairRow)e.Row, e.Action));
				}
			}

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			protected override void OnRowChanging(DataRowChangeEventArgs e)
			{
				base.OnRowChanging(e);
				if (LicenseKeysRepairRowChanging != null)
				{
					LicenseKeysRepairRowChanging(this, new LicenseKeysRepairRowChangeEvent((LicenseKeysRepairRow)e.Row, e.Action));
				}
			}

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			protected override void OnRowDeleted(DataRowChangeEventArgs e)
			{
				base.OnRowDeleted(e);
				if (LicenseKeysRepairRowDeleted != null)
				{
					LicenseKeysRepairRowDeleted(this, new LicenseKeysRepairRowChangeEvent((LicenseKeysRepairRow)e.Row, e.Action));
				}
			}

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			protected override void OnRowDeleting(DataRowChangeEventArgs e)
			{
				base.OnRowDeleting(e);
				if (LicenseKeysRepairRowDeleting != null)
				{
					LicenseKeysRepairRowDeleting(this, new LicenseKeysRepairRowChangeEvent((LicenseKeysRepairRow)e.Row, e.Action));
				}
			}

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void RemoveLicenseKeysRepairRow(LicenseKeysRepairRow row)
			{
				Rows.Remove(row);
			}

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs)
			{
				XmlSchemaComplexType type = new XmlSchemaComplexType();
				XmlSchemaSequence sequence = new XmlSchemaSequence();
				LicenseKeysRepairDs dataSet = new LicenseKeysRepairDs();

				XmlSchemaAny schemaAny = new XmlSchemaAny();
				schemaAny.Namespace = StringTable.GetString2(269001);
				schemaAny.MinOccurs = 0m;
				schemaAny.MaxOccurs = decimal.MaxValue;
				schemaAny.ProcessContents = XmlSchemaContentProcessing.Lax;
				sequence.Items.Add(schemaAny);

				XmlSchemaAny diffgramAny = new XmlSchemaAny();
				diffgramAny.Namespace = StringTable.GetString2(268955);
				diffgramAny.MinOccurs = 1m;
				diffgramAny.ProcessContents = XmlSchemaContentProcessing.Lax;
				sequence.Items.Add(diffgramAny);

				XmlSchemaAttribute namespaceAttribute = new XmlSchemaAttribute();
				namespaceAttribute.Name = StringTable.GetString2(266489);
				namespaceAttribute.FixedValue = dataSet.Namespace;
				type.Attributes.Add(namespaceAttribute);

				XmlSchemaAttribute tableTypeAttribute = new XmlSchemaAttribute();
				tableTypeAttribute.Name = StringTable.GetString2(266423);
				tableTypeAttribute.FixedValue = StringTable.GetString2(266405);
				type.Attributes.Add(tableTypeAttribute);

				type.Particle = sequence;
				XmlSchema dataSetSchema = dataSet.GetSchemaSerializable();
				if (xs.Contains(dataSetSchema.TargetNamespace))
				{
					MemoryStream ownSchema = new MemoryStream();
					MemoryStream otherSchema = new MemoryStream();
					try
					{
						dataSetSchema.Write(ownSchema);
						IEnumerator schemas = xs.Schemas(dataSetSchema.TargetNamespace).GetEnumerator();
						while (schemas.MoveNext())
						{
							XmlSchema schema = (XmlSchema)schemas.Current;
							otherSchema.SetLength(0L);
							schema.Write(otherSchema);
							if (ownSchema.Length != otherSchema.Length)
							{
								continue;
							}
							ownSchema.Position = 0L;
							otherSchema.Position = 0L;
							while (ownSchema.Position != ownSchema.Length && ownSchema.ReadByte() == otherSchema.ReadByte())
							{
							}
							if (ownSchema.Position == ownSchema.Length)
							{
								return type;
							}
						}
					}
					finally
					{
						if (ownSchema != null)
						{
							ownSchema.Close();
						}
						if (otherSchema != null)
						{
							otherSchema.Close();
						}
					}
				}
				xs.Add(dataSetSchema);
				return type;
			}
		}

		public class LicenseKeysRepairRow : DataRow
		{
			private LicenseKeysRepairDataTable tableLicenseKeysRepair;

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			internal LicenseKeysRepairRow(DataRowBuilder rb) : base(rb)
			{
				tableLicenseKeysRepair = (LicenseKeysRepairDataTable)Table;
			}

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public int ID
			{
				get { return (int)this[tableLicenseKeysRepair.IDColumn]; }
				set { this[tableLicenseKeysRepair.IDColumn] = value; }
			}

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public string ActivationKey
			{
				get
				{
					try { return (string)this[tableLicenseKeysRepair.ActivationKeyColumn]; }
					catch (InvalidCastException e) { throw new StrongTypingException(StringTable.GetString2(301128), e); }
				}
				set { this[tableLicenseKeysRepair.ActivationKeyColumn] = value; }
			}

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public string ComputerKey
			{
				get
				{
					try { return (string)this[tableLicenseKeysRepair.ComputerKeyColumn]; }
					catch (InvalidCastException e) { throw new StrongTypingException(StringTable.GetString2(301522), e); }
				}
				set { this[tableLicenseKeysRepair.ComputerKeyColumn] = value; }
			}

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public string ComputerID
			{
				get
				{
					try { return (string)this[tableLicenseKeysRepair.ComputerIDColumn]; }
					catch (InvalidCastException e) { throw new StrongTypingException(StringTable.GetString2(301453), e); }
				}
				set { this[tableLicenseKeysRepair.ComputerIDColumn] = value; }
			}

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public int UserID
			{
				get
				{
					try { return (int)this[tableLicenseKeysRepair.UserIDColumn]; }
					catch (InvalidCastException e) { throw new StrongTypingException(StringTable.GetString2(301383), e); }
				}
				set { this[tableLicenseKeysRepair.UserIDColumn] = value; }
			}

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public int ProductID
			{
				get
				{
					try { return (int)this[tableLicenseKeysRepair.ProductIDColumn]; }
					catch (InvalidCastException e) { throw new StrongTypingException(StringTable.GetString2(300797), e); }
				}
				set { this[tableLicenseKeysRepair.ProductIDColumn] = value; }
			}

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public string MajorVersion
			{
				get
				{
					try { return (string)this[tableLicenseKeysRepair.MajorVersionColumn]; }
					catch (InvalidCastException e) { throw new StrongTypingException(StringTable.GetString2(300726), e); }
				}
				set { this[tableLicenseKeysRepair.MajorVersionColumn] = value; }
			}

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public string MinorVersion
			{
				get
				{
					try { return (string)this[tableLicenseKeysRepair.MinorVersionColumn]; }
					catch (InvalidCastException e) { throw new StrongTypingException(StringTable.GetString2(300605), e); }
				}
				set { this[tableLicenseKeysRepair.MinorVersionColumn] = value; }
			}

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public DateTime OrderDate
			{
				get
				{
					try { return (DateTime)this[tableLicenseKeysRepair.OrderDateColumn]; }
					catch (InvalidCastException e) { throw new StrongTypingException(StringTable.GetString2(301031), e); }
				}
				set { this[tableLicenseKeysRepair.OrderDateColumn] = value; }
			}

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public DateTime ActivationDate
			{
				get
				{
					try { return (DateTime)this[tableLicenseKeysRepair.ActivationDateColumn]; }
					catch (InvalidCastException e) { throw new StrongTypingException(StringTable.GetString2(300943), e); }
				}
				set { this[tableLicenseKeysRepair.ActivationDateColumn] = value; }
			}

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public DateTime LastAccessedDate
			{
				get
				{
					try { return (DateTime)this[tableLicenseKeysRepair.LastAccessedDateColumn]; }
					catch (InvalidCastException e) { throw new StrongTypingException(StringTable.GetString2(307045), e); }
				}
				set { this[tableLicenseKeysRepair.LastAccessedDateColumn] = value; }
			}

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public int ActivationCount
			{
				get
				{
					try { return (int)this[tableLicenseKeysRepair.ActivationCountColumn]; }
					catch (InvalidCastException e) { throw new StrongTypingException(StringTable.GetString2(306370), e); }
				}
				set { this[tableLicenseKeysRepair.ActivationCountColumn] = value; }
			}

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public string OrderID
			{
				get
				{
					if (IsOrderIDNull())
						return null;
					return (string)this[tableLicenseKeysRepair.OrderIDColumn];
				}
				set { this[tableLicenseKeysRepair.OrderIDColumn] = value; }
			}

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public string Comment
			{
				get
				{
					if (IsCommentNull())
						return null;
					return (string)this[tableLicenseKeysRepair.CommentColumn];
				}
				set { this[tableLicenseKeysRepair.CommentColumn] = value; }
			}

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public DateTime MaintenanceRenewalDate
			{
				get
				{
					try { return (DateTime)this[tableLicenseKeysRepair.MaintenanceRenewalDateColumn]; }
					catch (InvalidCastException e) { throw new StrongTypingException(StringTable.GetString2(306289), e); }
				}
				set { this[tableLicenseKeysRepair.MaintenanceRenewalDateColumn] = value; }
			}

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool GenericLicense
			{
				get
				{
					try { return (bool)this[tableLicenseKeysRepair.GenericLicenseColumn]; }
					catch (InvalidCastException e) { throw new StrongTypingException(StringTable.GetString2(306215), e); }
				}
				set { this[tableLicenseKeysRepair.GenericLicenseColumn] = value; }
			}

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public int ReleaseCount
			{
				get
				{
					try { return (int)this[tableLicenseKeysRepair.ReleaseCountColumn]; }
					catch (InvalidCastException e) { throw new StrongTypingException(StringTable.GetString2(306468), e); }
				}
				set { this[tableLicenseKeysRepair.ReleaseCountColumn] = value; }
			}

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public DateTime ReleaseDate
			{
				get
				{
					try { return (DateTime)this[tableLicenseKeysRepair.ReleaseDateColumn]; }
					catch (InvalidCastException e) { throw new StrongTypingException(StringTable.GetString2(305872), e); }
				}
				set { this[tableLicenseKeysRepair.ReleaseDateColumn] = value; }
			}

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public int NumLicenses
			{
				get
				{
					try { return (int)this[tableLicenseKeysRepair.NumLicensesColumn]; }
					catch (InvalidCastException e) { throw new StrongTypingException(StringTable.GetString2(305803), e); }
				}
				set { this[tableLicenseKeysRepair.NumLicensesColumn] = value; }
			}

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public int AvailableLicenses
			{
				get
				{
					try { return (int)this[tableLicenseKeysRepair.AvailableLicensesColumn]; }
					catch (InvalidCastException e) { throw new StrongTypingException(StringTable.GetString2(305056), e); }
				}
				set { this[tableLicenseKeysRepair.AvailableLicensesColumn] = value; }
			}

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public string ComputerName
			{
				get
				{
					try { return (string)this[tableLicenseKeysRepair.ComputerNameColumn]; }
					catch (InvalidCastException e) { throw new StrongTypingException(StringTable.GetString2(304380), e); }
				}
				set { this[tableLicenseKeysRepair.ComputerNameColumn] = value; }
			}

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public string ClientVersion
			{
				get
				{
					if (IsClientVersionNull())
						return null;
					return (string)this[tableLicenseKeysRepair.ClientVersionColumn];
				}
				set { this[tableLicenseKeysRepair.ClientVersionColumn] = value; }
			}

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool Disabled
			{
				get
				{
					try { return (bool)this[tableLicenseKeysRepair.DisabledColumn]; }
					catch (InvalidCastException e) { throw new StrongTypingException(StringTable.GetString2(304296), e); }
				}
				set { this[tableLicenseKeysRepair.DisabledColumn] = value; }
			}

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public string UserData1
			{
				get
				{
					if (IsUserData1Null())
						return null;
					return (string)this[tableLicenseKeysRepair.UserData1Column];
				}
				set { this[tableLicenseKeysRepair.UserData1Column] = value; }
			}

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public string AffiliateID
			{
				get
				{
					if (IsAffiliateIDNull())
						return null;
					return (string)this[tableLicenseKeysRepair.AffiliateIDColumn];
				}
				set { this[tableLicenseKeysRepair.AffiliateIDColumn] = value; }
			}

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public string ReceiptID
			{
				get
				{
					if (IsReceiptIDNull())
						return null;
					return (string)this[tableLicenseKeysRepair.ReceiptIDColumn];
				}
				set { this[tableLicenseKeysRepair.ReceiptIDColumn] = value; }
			}

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool MaintenancePlanNotification
			{
				get
				{
					try { return (bool)this[tableLicenseKeysRepair.MaintenancePlanNotificationColumn]; }
					catch (InvalidCastException e) { throw new StrongTypingException(StringTable.GetString2(304631), e); }
				}
				set { this[tableLicenseKeysRepair.MaintenancePlanNotificationColumn] = value; }
			}

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public DateTime SubscriptionExpiryDate
			{
				get
				{
					try { return (DateTime)this[tableLicenseKeysRepair.SubscriptionExpiryDateColumn]; }
					catch (InvalidCastException e) { throw new StrongTypingException(StringTable.GetString2(304530), e); }
				}
				set { this[tableLicenseKeysRepair.SubscriptionExpiryDateColumn] = value; }
			}

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public int FloatingSeats
			{
				get
				{
					try { return (int)this[tableLicenseKeysRepair.FloatingSeatsColumn]; }
					catch (InvalidCastException e) { throw new StrongTypingException(StringTable.GetString2(303857), e); }
				}
				set { this[tableLicenseKeysRepair.FloatingSeatsColumn] = value; }
			}

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public string FloatingLicenseLocation
			{
				get
				{
					if (IsFloatingLicenseLocationNull())
						return null;
					return (string)this[tableLicenseKeysRepair.FloatingLicenseLocationColumn];
				}
				set { this[tableLicenseKeysRepair.FloatingLicenseLocationColumn] = value; }
			}

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public DateTime CreationDate
			{
				get
				{
					try { return (DateTime)this[tableLicenseKeysRepair.CreationDateColumn]; }
					catch (InvalidCastException e) { throw new StrongTypingException(StringTable.GetString2(303748), e); }
				}
				set { this[tableLicenseKeysRepair.CreationDateColumn] = value; }
			}

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public string IP_Address
			{
				get
				{
					if (IsIP_AddressNull())
						return null;
					return (string)this[tableLicenseKeysRepair.IP_AddressColumn];
				}
				set { this[tableLicenseKeysRepair.IP_AddressColumn] = value; }
			}

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public string Features
			{
				get
				{
					if (IsFeaturesNull())
						return null;
					return (string)this[tableLicenseKeysRepair.FeaturesColumn];
				}
				set { this[tableLicenseKeysRepair.FeaturesColumn] = value; }
			}

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public string Properties
			{
				get
				{
					if (IsPropertiesNull())
						return null;
					return (string)this[tableLicenseKeysRepair.PropertiesColumn];
				}
				set { this[tableLicenseKeysRepair.PropertiesColumn] = value; }
			}

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public int SubscriptionDuration
			{
				get
				{
					try { return (int)this[tableLicenseKeysRepair.SubscriptionDurationColumn]; }
					catch (InvalidCastException e) { throw new StrongTypingException(StringTable.GetString2(303631), e); }
				}
				set { this[tableLicenseKeysRepair.SubscriptionDurationColumn] = value; }
			}

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public int ComputerType
			{
				get
				{
					try { return (int)this[tableLicenseKeysRepair.ComputerTypeColumn]; }
					catch (InvalidCastException e) { throw new StrongTypingException(StringTable.GetString2(304051), e); }
				}
				set { this[tableLicenseKeysRepair.ComputerTypeColumn] = value; }
			}

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public string BundleID
			{
				get
				{
					if (IsBundleIDNull())
						return null;
					return (string)this[tableLicenseKeysRepair.BundleIDColumn];
				}
				set { this[tableLicenseKeysRepair.BundleIDColumn] = value; }
			}

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public string LegacyKey
			{
				get
				{
					if (IsLegacyKeyNull())
						return null;
					return (string)this[tableLicenseKeysRepair.LegacyKeyColumn];
				}
				set { this[tableLicenseKeysRepair.LegacyKeyColumn] = value; }
			}

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public int MaxReleaseCount
			{
				get
				{
					try { return (int)this[tableLicenseKeysRepair.MaxReleaseCountColumn]; }
					catch (InvalidCastException e) { throw new StrongTypingException(StringTable.GetString2(303983), e); }
				}
				set { this[tableLicenseKeysRepair.MaxReleaseCountColumn] = value; }
			}

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public int MaxReleasePeriodInDays
			{
				get
				{
					try { return (int)this[tableLicenseKeysRepair.MaxReleasePeriodInDaysColumn]; }
					catch (InvalidCastException e) { throw new StrongTypingException(StringTable.GetString2(303902), e); }
				}
				set { this[tableLicenseKeysRepair.MaxReleasePeriodInDaysColumn] = value; }
			}

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public int OrganizationID
			{
				get
				{
					try { return (int)this[tableLicenseKeysRepair.OrganizationIDColumn]; }
					catch (InvalidCastException e) { throw new StrongTypingException(StringTable.GetString2(303300), e); }
				}
				set { this[tableLicenseKeysRepair.OrganizationIDColumn] = value; }
			}

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public DateTime OfflineExpiryDate
			{
				get
				{
					try { return (DateTime)this[tableLicenseKeysRepair.OfflineExpiryDateColumn]; }
					catch (InvalidCastException e) { throw new StrongTypingException(StringTable.GetString2(303195), e); }
				}
				set { this[tableLicenseKeysRepair.OfflineExpiryDateColumn] = value; }
			}

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public long OrderStatus
			{
				get
				{
					try { return (long)this[tableLicenseKeysRepair.OrderStatusColumn]; }
					catch (InvalidCastException e) { throw new StrongTypingException(StringTable.GetString2(303116), e); }
				}
				set { this[tableLicenseKeysRepair.OrderStatusColumn] = value; }
			}

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public long LicenseModel
			{
				get
				{
					try { return (long)this[tableLicenseKeysRepair.LicenseModelColumn]; }
					catch (InvalidCastException e) { throw new StrongTypingException(StringTable.GetString2(303559), e); }
				}
				set { this[tableLicenseKeysRepair.LicenseModelColumn] = value; }
			}

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsActivationKeyNull() { return IsNull(tableLicenseKeysRepair.ActivationKeyColumn); }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetActivationKeyNull() { this[tableLicenseKeysRepair.ActivationKeyColumn] = Convert.DBNull; }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsComputerKeyNull() { return IsNull(tableLicenseKeysRepair.ComputerKeyColumn); }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetComputerKeyNull() { this[tableLicenseKeysRepair.ComputerKeyColumn] = Convert.DBNull; }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsComputerIDNull() { return IsNull(tableLicenseKeysRepair.ComputerIDColumn); }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetComputerIDNull() { this[tableLicenseKeysRepair.ComputerIDColumn] = Convert.DBNull; }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsUserIDNull() { return IsNull(tableLicenseKeysRepair.UserIDColumn); }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetUserIDNull() { this[tableLicenseKeysRepair.UserIDColumn] = Convert.DBNull; }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsProductIDNull() { return IsNull(tableLicenseKeysRepair.ProductIDColumn); }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetProductIDNull() { this[tableLicenseKeysRepair.ProductIDColumn] = Convert.DBNull; }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsMajorVersionNull() { return IsNull(tableLicenseKeysRepair.MajorVersionColumn); }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetMajorVersionNull() { this[tableLicenseKeysRepair.MajorVersionColumn] = Convert.DBNull; }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsMinorVersionNull() { return IsNull(tableLicenseKeysRepair.MinorVersionColumn); }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetMinorVersionNull() { this[tableLicenseKeysRepair.MinorVersionColumn] = Convert.DBNull; }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsOrderDateNull() { return IsNull(tableLicenseKeysRepair.OrderDateColumn); }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetOrderDateNull() { this[tableLicenseKeysRepair.OrderDateColumn] = Convert.DBNull; }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsActivationDateNull() { return IsNull(tableLicenseKeysRepair.ActivationDateColumn); }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetActivationDateNull() { this[tableLicenseKeysRepair.ActivationDateColumn] = Convert.DBNull; }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsLastAccessedDateNull() { return IsNull(tableLicenseKeysRepair.LastAccessedDateColumn); }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetLastAccessedDateNull() { this[tableLicenseKeysRepair.LastAccessedDateColumn] = Convert.DBNull; }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsActivationCountNull() { return IsNull(tableLicenseKeysRepair.ActivationCountColumn); }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetActivationCountNull() { this[tableLicenseKeysRepair.ActivationCountColumn] = Convert.DBNull; }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsOrderIDNull() { return IsNull(tableLicenseKeysRepair.OrderIDColumn); }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetOrderIDNull() { this[tableLicenseKeysRepair.OrderIDColumn] = Convert.DBNull; }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsCommentNull() { return IsNull(tableLicenseKeysRepair.CommentColumn); }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetCommentNull() { this[tableLicenseKeysRepair.CommentColumn] = Convert.DBNull; }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsMaintenanceRenewalDateNull() { return IsNull(tableLicenseKeysRepair.MaintenanceRenewalDateColumn); }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetMaintenanceRenewalDateNull() { this[tableLicenseKeysRepair.MaintenanceRenewalDateColumn] = Convert.DBNull; }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsGenericLicenseNull() { return IsNull(tableLicenseKeysRepair.GenericLicenseColumn); }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetGenericLicenseNull() { this[tableLicenseKeysRepair.GenericLicenseColumn] = Convert.DBNull; }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsReleaseCountNull() { return IsNull(tableLicenseKeysRepair.ReleaseCountColumn); }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetReleaseCountNull() { this[tableLicenseKeysRepair.ReleaseCountColumn] = Convert.DBNull; }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsReleaseDateNull() { return IsNull(tableLicenseKeysRepair.ReleaseDateColumn); }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetReleaseDateNull() { this[tableLicenseKeysRepair.ReleaseDateColumn] = Convert.DBNull; }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsNumLicensesNull() { return IsNull(tableLicenseKeysRepair.NumLicensesColumn); }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetNumLicensesNull() { this[tableLicenseKeysRepair.NumLicensesColumn] = Convert.DBNull; }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsAvailableLicensesNull() { return IsNull(tableLicenseKeysRepair.AvailableLicensesColumn); }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetAvailableLicensesNull() { this[tableLicenseKeysRepair.AvailableLicensesColumn] = Convert.DBNull; }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsComputerNameNull() { return IsNull(tableLicenseKeysRepair.ComputerNameColumn); }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetComputerNameNull() { this[tableLicenseKeysRepair.ComputerNameColumn] = Convert.DBNull; }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsClientVersionNull() { return IsNull(tableLicenseKeysRepair.ClientVersionColumn); }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetClientVersionNull() { this[tableLicenseKeysRepair.ClientVersionColumn] = Convert.DBNull; }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsDisabledNull() { return IsNull(tableLicenseKeysRepair.DisabledColumn); }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetDisabledNull() { this[tableLicenseKeysRepair.DisabledColumn] = Convert.DBNull; }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsUserData1Null() { return IsNull(tableLicenseKeysRepair.UserData1Column); }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetUserData1Null() { this[tableLicenseKeysRepair.UserData1Column] = Convert.DBNull; }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsAffiliateIDNull() { return IsNull(tableLicenseKeysRepair.AffiliateIDColumn); }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetAffiliateIDNull() { this[tableLicenseKeysRepair.AffiliateIDColumn] = Convert.DBNull; }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsReceiptIDNull() { return IsNull(tableLicenseKeysRepair.ReceiptIDColumn); }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetReceiptIDNull() { this[tableLicenseKeysRepair.ReceiptIDColumn] = Convert.DBNull; }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsMaintenancePlanNotificationNull() { return IsNull(tableLicenseKeysRepair.MaintenancePlanNotificationColumn); }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetMaintenancePlanNotificationNull() { this[tableLicenseKeysRepair.MaintenancePlanNotificationColumn] = Convert.DBNull; }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsSubscriptionExpiryDateNull() { return IsNull(tableLicenseKeysRepair.SubscriptionExpiryDateColumn); }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetSubscriptionExpiryDateNull() { this[tableLicenseKeysRepair.SubscriptionExpiryDateColumn] = Convert.DBNull; }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsFloatingSeatsNull() { return IsNull(tableLicenseKeysRepair.FloatingSeatsColumn); }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetFloatingSeatsNull() { this[tableLicenseKeysRepair.FloatingSeatsColumn] = Convert.DBNull; }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsFloatingLicenseLocationNull() { return IsNull(tableLicenseKeysRepair.FloatingLicenseLocationColumn); }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetFloatingLicenseLocationNull() { this[tableLicenseKeysRepair.FloatingLicenseLocationColumn] = Convert.DBNull; }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsCreationDateNull() { return IsNull(tableLicenseKeysRepair.CreationDateColumn); }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetCreationDateNull() { this[tableLicenseKeysRepair.CreationDateColumn] = Convert.DBNull; }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsIP_AddressNull() { return IsNull(tableLicenseKeysRepair.IP_AddressColumn); }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetIP_AddressNull() { this[tableLicenseKeysRepair.IP_AddressColumn] = Convert.DBNull; }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsFeaturesNull() { return IsNull(tableLicenseKeysRepair.FeaturesColumn); }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetFeaturesNull() { this[tableLicenseKeysRepair.FeaturesColumn] = Convert.DBNull; }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsPropertiesNull() { return IsNull(tableLicenseKeysRepair.PropertiesColumn); }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetPropertiesNull() { this[tableLicenseKeysRepair.PropertiesColumn] = Convert.DBNull; }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsSubscriptionDurationNull() { return IsNull(tableLicenseKeysRepair.SubscriptionDurationColumn); }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetSubscriptionDurationNull() { this[tableLicenseKeysRepair.SubscriptionDurationColumn] = Convert.DBNull; }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsComputerTypeNull() { return IsNull(tableLicenseKeysRepair.ComputerTypeColumn); }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetComputerTypeNull() { this[tableLicenseKeysRepair.ComputerTypeColumn] = Convert.DBNull; }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsBundleIDNull() { return IsNull(tableLicenseKeysRepair.BundleIDColumn); }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetBundleIDNull() { this[tableLicenseKeysRepair.BundleIDColumn] = Convert.DBNull; }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsLegacyKeyNull() { return IsNull(tableLicenseKeysRepair.LegacyKeyColumn); }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetLegacyKeyNull() { this[tableLicenseKeysRepair.LegacyKeyColumn] = Convert.DBNull; }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsMaxReleaseCountNull() { return IsNull(tableLicenseKeysRepair.MaxReleaseCountColumn); }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetMaxReleaseCountNull() { this[tableLicenseKeysRepair.MaxReleaseCountColumn] = Convert.DBNull; }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsMaxReleasePeriodInDaysNull() { return IsNull(tableLicenseKeysRepair.MaxReleasePeriodInDaysColumn); }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetMaxReleasePeriodInDaysNull() { this[tableLicenseKeysRepair.MaxReleasePeriodInDaysColumn] = Convert.DBNull; }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsOrganizationIDNull() { return IsNull(tableLicenseKeysRepair.OrganizationIDColumn); }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetOrganizationIDNull() { this[tableLicenseKeysRepair.OrganizationIDColumn] = Convert.DBNull; }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsOfflineExpiryDateNull() { return IsNull(tableLicenseKeysRepair.OfflineExpiryDateColumn); }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetOfflineExpiryDateNull() { this[tableLicenseKeysRepair.OfflineExpiryDateColumn] = Convert.DBNull; }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsOrderStatusNull() { return IsNull(tableLicenseKeysRepair.OrderStatusColumn); }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetOrderStatusNull() { this[tableLicenseKeysRepair.OrderStatusColumn] = Convert.DBNull; }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public bool IsLicenseModelNull() { return IsNull(tableLicenseKeysRepair.LicenseModelColumn); }

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public void SetLicenseModelNull() { this[tableLicenseKeysRepair.LicenseModelColumn] = Convert.DBNull; }
		}

		[GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
		public class LicenseKeysRepairRowChangeEvent : EventArgs
		{
			private LicenseKeysRepairRow eventRow;
			private DataRowAction eventAction;

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public LicenseKeysRepairRowChangeEvent(LicenseKeysRepairRow row, DataRowAction action)
			{
				eventRow = row;
				eventAction = action;
			}

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public LicenseKeysRepairRow Row
			{
				get { return eventRow; }
			}

			[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
			public DataRowAction Action
			{
				get { return eventAction; }
			}
		}

		[GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
		public delegate void LicenseKeysRepairRowChangeEventHandler(object sender, LicenseKeysRepairRowChangeEvent e);
	}
}
