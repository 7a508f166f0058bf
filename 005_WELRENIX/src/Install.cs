/*
 * Runs database checks and updates for the partial Install class. Each query method builds command
 * text from StringResources fragments, passes it through a chain of helper calls that yields a
 * DataTable, and branches on that table's row count and on a value read from one of its rows.
 * String arrays are filled slot by slot and then joined, so the slot indices set the order of the
 * fragments. OldVerion writes VersionOld, so any reader of that member depends on OldVerion having
 * run first.
 */
using System;
using System.Text;
using System.Data;
using DBUtility;
using Singletons;

namespace WELRENIX
{
	public partial class Install
	{

		private DESEncrypt desCipher = new DESEncrypt();

		/// <summary>
		/// Returns resource 851 by default and also when the row value matches resource 1026, so
		/// only a non-matching value changes the result, to resource 1035.
		/// </summary>
		public string GetSQLServerProductVersion()
		{

			System.Text.StringBuilder str_sql = Drawer.CreateBuilder();

			string strreturn = StringResources.GetText(851);
			InstanceHolder1222.FillTemplateAlt(str_sql, StringResources.GetText(878));

			DataTable dt_result = SingletonHolder052.CountColumns(
				DataAdapterExecutor.CountValues(SingletonHolder106.TrimText(InstanceHolder0082.ToText(str_sql))),
				IntConstants.GetInt(28));

			if (IntComparer.GetLength(InstanceHolder002.CountRows(dt_result)) > IntConstants.GetInt(32))
			{
				string result = InstanceHolder0082.ToText(SingletonHolder005.FormatDate(
					InstanceHolder059.GetRow(InstanceHolder002.CountRows(dt_result), IntConstants.GetInt(36)),
					StringResources.GetText(997)));
				if (InstanceHolder081.Matches(result, StringResources.GetText(1026)))
				{
					strreturn = StringResources.GetText(851);
				}
				else
				{
					strreturn = StringResources.GetText(1035);
				}
			}

			return strreturn;
		}

		/// <summary>
		/// Sends a single fixed resource string to InstanceHolder064.Execute; any effect it has
		/// comes from that call.
		/// </summary>
		public void EditDataBaseLogModel()
		{
			InstanceHolder064.Execute(StringResources.GetText(1060));
		}

		/// <summary>
		/// When columns and tablename both have text, this runs a lookup built from them and
		/// returns either a joined alias text or an ascolumns-based fragment. Otherwise it runs a
		/// second lookup around tablename alone and returns tablename when that lookup finds rows,
		/// else an empty string.
		/// </summary>
		public string isCollData(string tablename,string astablename, string columns,string ascolumns)
		{
			if (!Rivet.IsEmpty(columns))
			{
				if (!Rivet.IsEmpty(tablename))
				{
					// The caller's tablename and columns go into slots between fixed resource
					// fragments, and the slot numbers come from IntConstants.
					string[] sqlTables = StringArrayFactory.CreateArray(IntConstants.GetInt(40));
					sqlTables[IntConstants.GetInt(44)] = StringResources.GetText(1159);
					sqlTables[IntConstants.GetInt(48)] = tablename;
					sqlTables[IntConstants.GetInt(52)] = StringResources.GetText(1260);
					sqlTables[IntConstants.GetInt(56)] = columns;
					sqlTables[IntConstants.GetInt(60)] = StringResources.GetText(1287);

					if (IntComparer.GetLength(InstanceHolder002.CountRows(SingletonHolder052.CountColumns(
						DataAdapterExecutor.CountValues(SingletonHolder106.TrimText(StringArrayJoiner.JoinArray(sqlTables))),
						IntConstants.GetInt(64)))) > IntConstants.GetInt(68))
					{
						// Built only when the lookup finds rows; it joins astablename, columns and
						// ascolumns with fixed fragments to produce the returned text.
						string[] sqlAsTables = StringArrayFactory.CreateArray(IntConstants.GetInt(72));
						sqlAsTables[IntConstants.GetInt(76)] = astablename;
						sqlAsTables[IntConstants.GetInt(80)] = StringResources.GetText(1290);
						sqlAsTables[IntConstants.GetInt(84)] = columns;
						sqlAsTables[IntConstants.GetInt(88)] = StringResources.GetText(1293);
						sqlAsTables[IntConstants.GetInt(92)] = ascolumns;
						sqlAsTables[IntConstants.GetInt(96)] = StringResources.GetText(1302);
						return StringArrayJoiner.JoinArray(sqlAsTables);

					}
					if (Rivet.IsEmpty(ascolumns))
					{
						if (Rivet.IsEmpty(astablename))
						{
							return "";

						}
					}
					return InstanceHolder0102.FormatText(StringResources.GetText(1305), ascolumns, StringResources.GetText(1302));

				}
			}
			// Also reached when columns has text but tablename is empty, in which case the empty
			// tablename is placed into the query text.
			if (IntComparer.GetLength(InstanceHolder002.CountRows(SingletonHolder052.CountColumns(
				DataAdapterExecutor.CountValues(SingletonHolder106.TrimText(InstanceHolder0102.FormatText(StringResources.GetText(1320), tablename, StringResources.GetText(1411)))),
				IntConstants.GetInt(100)))) > IntConstants.GetInt(104))
			{
				return tablename;
			}
			return "";
		}
		
		/// <summary>
		/// The two alias arguments are passed as empty strings. An empty result from
		/// CollectionChecker.Check maps to the constant at 108, and any other result maps to the
		/// constant at 112.
		/// </summary>
		public bool isCollData(string tablename, string columns)
		{
			if (Rivet.IsEmpty(CollectionChecker.Check(this, tablename, "", columns, "")))
			{
				return IntConstants.GetInt(108) != 0;
			}
			return IntConstants.GetInt(112) != 0;
		}
		
		public bool isTable(string tablename)
		{
			return InstanceHolder140.Check(this, tablename, "");
		}

		/// <summary>
		/// A table from InstanceHolder114.GetConnection gets columns added by Jamb, then is passed
		/// with the joined command text to SelectTable, whose result is returned.
		/// </summary>
		public DataTable GetSqlProcedure_SerEdition()
		{
			DataTable dt = InstanceHolder114.GetConnection();
			Jamb.AddColumns(dt);
			return InstanceHolder053.SelectTable(InstanceHolder117.Join(StringResources.GetText(1416),
				ArrayFactory.CreateSeparators(IntConstants.GetInt(116))), dt);
		}

		/// <summary>
		/// IsNew has the same shape and the same second argument (resource 2059); only the
		/// formatted resource and its constant differ.
		/// </summary>
		public bool IsOpen()
		{
			if (!InstanceHolder1412.Check(SingletonHolder008.Format(StringResources.GetText(1960), IntConstants.GetInt(120)), StringResources.GetText(2059)))
			{

				return IntConstants.GetInt(124) != 0;

			}
			else
			{
				return IntConstants.GetInt(128) != 0;
			}
		}

		public bool SQLServerVersionVerification()
		{
			bool strreturn = IntConstants.GetInt(132) != 0;
			DataTable dt_result = InstanceHolder114.GetConnection();
			dt_result = SingletonHolder052.CountColumns(
				DataAdapterExecutor.CountValues(Cursor.Resolve(StringResources.GetText(2064))),
				IntConstants.GetInt(136));

			if (IntComparer.GetLength(InstanceHolder002.CountRows(dt_result)) > IntConstants.GetInt(140))
			{
				if (SubstringMatcher.Match(SingletonHolder005.FormatDate(
					InstanceHolder059.GetRow(InstanceHolder002.CountRows(dt_result), IntConstants.GetInt(144)),
					StringResources.GetText(2177))) > IntConstants.GetInt(148))
				{
					strreturn = IntConstants.GetInt(152) != 0;
				}
			}
			return strreturn;
		}

		public bool IsNew()
		{
			if (!InstanceHolder1412.Check(SingletonHolder008.Format(StringResources.GetText(2192), IntConstants.GetInt(156)), StringResources.GetText(2059)))
			{

				return IntConstants.GetInt(160) != 0;

			}
			else
			{
				return IntConstants.GetInt(164) != 0;
			}
		}

		public string OldVerion()
		{
			// VersionOld is cleared before any query runs, so a failed lookup leaves it empty
			// while the method still returns the default from resource 2309.
			string verion = StringResources.GetText(2309);
			VersionOld = "";
			DataTable dts = InstanceHolder053.SelectTable(StringResources.GetText(2322), InstanceHolder114.GetConnection());
			if (IntComparer.GetLength(InstanceHolder002.CountRows(dts)) > IntConstants.GetInt(168))
			{
				// The second query runs only when the first one returned rows above the threshold.
				dts = InstanceHolder053.SelectTable(StringResources.GetText(2433), InstanceHolder114.GetConnection());
				if (IntComparer.GetLength(InstanceHolder002.CountRows(dts)) > IntConstants.GetInt(172))
				{
					if (!Rivet.IsEmpty(InstanceHolder0082.ToText(SingletonHolder005.FormatDate(
						InstanceHolder059.GetRow(InstanceHolder002.CountRows(dts), IntConstants.GetInt(176)),
						StringResources.GetText(2569)))))
					{
						verion = InstanceHolder0082.ToText(SingletonHolder005.FormatDate(
							InstanceHolder059.GetRow(InstanceHolder002.CountRows(dts), IntConstants.GetInt(180)),
							StringResources.GetText(2569)));
						VersionOld = verion;
					}
				}
			}
			return verion;
		}

		public bool UpdateSysdata(string SqlDbs, string EditionName,string SerVer,string SerEdition)
		{
			
			string commandText = InstanceHolder117.Join(StringResources.GetText(2590), ArrayFactory.CreateSeparators(IntConstants.GetInt(184)));
			string[] comtext = StringArrayFactory.CreateArray(IntConstants.GetInt(188));
			comtext[IntConstants.GetInt(192)] = StringResources.GetText(3294);
			comtext[IntConstants.GetInt(196)] = SqlDbs;
			comtext[IntConstants.GetInt(200)] = StringResources.GetText(3375);
			comtext[IntConstants.GetInt(204)] = EditionName;
			comtext[IntConstants.GetInt(208)] = StringResources.GetText(3609);

			// The innermost Combine runs first, so the text is ordered as commandText, then the
			// joined comtext (SqlDbs, EditionName), then the SerVer fragment, the SerEdition
			// fragment, and finally two fixed fragments. EditionName is passed alongside the
			// combined text.
			InstanceHolder0042.ReadInt(
				InstanceHolder0532.Combine(
					InstanceHolder0532.Combine(
						InstanceHolder0532.Combine(
							InstanceHolder0532.Combine(
								InstanceHolder0532.Combine(commandText,
									InstanceHolder117.Join(StringArrayJoiner.JoinArray(comtext), ArrayFactory.CreateSeparators(IntConstants.GetInt(212)))),
								InstanceHolder117.Join(InstanceHolder0102.FormatText(StringResources.GetText(3771), SerVer, StringResources.GetText(3854)), ArrayFactory.CreateSeparators(IntConstants.GetInt(216)))),
							InstanceHolder117.Join(InstanceHolder0102.FormatText(StringResources.GetText(3771), SerEdition, StringResources.GetText(4006)), ArrayFactory.CreateSeparators(IntConstants.GetInt(220)))),
						InstanceHolder117.Join(StringResources.GetText(4166), ArrayFactory.CreateSeparators(IntConstants.GetInt(224)))),
					InstanceHolder117.Join(StringResources.GetText(4542), ArrayFactory.CreateSeparators(IntConstants.GetInt(228)))),
				EditionName);

			// The value from ReadInt is discarded, so this result comes only from the constant.
			return IntConstants.GetInt(232) != 0;
		}

		public bool CleanDeletedUpgradeData(string EditionName)
		{
			// Works like UpdateSysdata: one command is sent with EditionName, its result is
			// ignored, and a constant is returned.
			InstanceHolder0042.ReadInt(InstanceHolder117.Join(StringResources.GetText(5222), ArrayFactory.CreateSeparators(IntConstants.GetInt(236))), EditionName);
			return IntConstants.GetInt(240) != 0;
			
		}
		
	}
}
