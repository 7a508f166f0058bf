/*
 * Builds database upgrade script text from resource strings looked up by integer id, then hands
 * that text to helper calls that save it under the file name in versionScript and pass it, with
 * the edition name, to InstanceHolder0042.ReadInt. TableStructure combines three buffers: version
 * rows formatted from a grid filled by VersionTextIds, column and alter scripts driven by the two
 * id tables, and a separate extra block that goes to ReadInt before the combined save. TableData
 * and TableChuOldData append or join fixed text blocks, with TableData adding some blocks only for
 * certain version numbers or edition names. Each public method catches any exception, logs it with
 * its own message text and returns false.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using DBUtility;
using Singletons;
namespace WELRENIX
{
    /// <summary>
    /// 读取历史版本、数据
    /// </summary>
    public class HistoricalVersion78
    {
        /// <summary>
        /// One instance per HistoricalVersion78 object, passed as the first argument to every
        /// ColumnScript and AlterScript call in TableStructure.
        /// </summary>
        Install ins = new Install();
        /// <summary>
        /// Looked up once when the object is constructed; every SaveScript call in the three
        /// methods receives it as the second argument.
        /// </summary>
        string versionScript = StringResources.GetText(1498883);

        /// <summary>
        /// Text ids that TableStructure places into its string grid in order: entry k goes to the
        /// cell whose row and column come from IntConstants ids 4432+8k and 4436+8k. With 84
        /// entries, k runs 0 to 83, so the last pair is read from ids 5096 and 5100. If two entries
        /// map to the same cell, the later one wins.
        /// </summary>
        private static readonly int[] VersionTextIds =
        {
            1242821, 1426313, 1426328, 1242821, 1426341, 1426328, 1242821, 1426362, 1426328,
            1242821, 1426385, 1426328, 1242821, 1243128, 1426328, 1426404, 1426385, 1426328,
            1426404, 1426451, 1426328, 1426404, 1293192, 1426328, 1293084, 1348389, 1426328,
            1349076, 1348389, 1426328, 1348942, 1426362, 1426328, 1426466, 1426523, 1426328,
            1426548, 1426523, 1426328, 1292492, 1426341, 1177433, 1292492, 1302254, 1426328,
            1349803, 1426341, 1177433, 1349803, 1302254, 1426328, 1349466, 1426313, 1426328,
            1349593, 1426603, 1426328, 1349593, 1426628, 1426328, 1349209, 1426313, 1426328,
            1301294, 1426657, 1426328, 1301728, 1348389, 1426328, 1301803, 1302254, 1426328,
            1278654, 1426696, 1426328, 1278654, 1426709, 1426328, 1426724, 1426779, 1177433,
            1426724, 1302254, 1426328
        };

        /// <summary>
        /// Each of the 60 rows holds four text ids, resolved and passed in column order to
        /// SingletonHolder016.ColumnScript together with ins and the edition name. Rows are
        /// processed top to bottom, so their order is the order of the generated column scripts.
        /// </summary>
        private static readonly int[,] ColumnScriptIds =
        {
            { 1427014, 1348553, 1177156, 1292822 },
            { 1292939, 1348553, 1177156, 1292822 },
            { 1427059, 1348553, 1177156, 1292822 },
            { 1348731, 1242858, 1213151, 1292822 },
            { 1348731, 1427112, 1213151, 1292822 },
            { 1348731, 1427139, 1213151, 1292822 },
            { 1348731, 1427162, 1213151, 1292822 },
            { 1348731, 1427195, 1213151, 1292822 },
            { 1348731, 1302024, 1301364, 1292822 },
            { 1177104, 1427224, 1177156, 1213113 },
            { 1301294, 1427253, 1177156, 1213113 },
            { 1301294, 1427288, 1177156, 1213113 },
            { 1301294, 1427323, 1177156, 1213113 },
            { 1301294, 1427358, 1177156, 1213113 },
            { 1301294, 1427393, 1177156, 1213113 },
            { 1301728, 1260355, 1243248, 1243275 },
            { 1301728, 1427428, 1243248, 1243275 },
            { 1349803, 1348366, 1177433, 1260577 },
            { 1349803, 1427445, 1177433, 1260577 },
            { 1349803, 1427478, 1177156, 1213113 },
            { 1349803, 1427505, 1213151, 1213113 },
            { 1349803, 1427540, 1213151, 1213113 },
            { 1427573, 1427622, 1177156, 1213113 },
            { 1292492, 1427643, 1213151, 1427668 },
            { 1292492, 1293820, 1213151, 1427668 },
            { 1292492, 1427691, 1213151, 1427668 },
            { 1292492, 1427724, 1213151, 1427668 },
            { 1292492, 1301881, 1177433, 1243275 },
            { 1292492, 1427761, 1177433, 1243275 },
            { 1292492, 1427778, 1213151, 1213113 },
            { 1292492, 1348366, 1427807, 1243275 },
            { 1292492, 1427816, 1427807, 1243275 },
            { 1292492, 1301427, 1177156, 1213113 },
            { 1292492, 1427861, 1213151, 1213113 },
            { 1292492, 1427888, 1177156, 1213113 },
            { 1292492, 1427913, 1177433, 1243275 },
            { 1292492, 1427948, 1213151, 1213113 },
            { 1292492, 1427983, 1213151, 1213113 },
            { 1428014, 1428087, 1213151, 1213113 },
            { 1428014, 1428112, 1213455, 1213113 },
            { 1428141, 1428188, 1177433, 1243275 },
            { 1428225, 1428270, 1177433, 1243275 },
            { 1428301, 1428374, 1177156, 1213113 },
            { 1213014, 1292807, 1213151, 1213113 },
            { 1428399, 1428270, 1177433, 1243275 },
            { 1348613, 1428450, 1177433, 1243275 },
            { 1177104, 1428469, 1177156, 1213113 },
            { 1428488, 1428525, 1177433, 1243275 },
            { 1428542, 1428587, 1177156, 1213113 },
            { 1428542, 1428614, 1177156, 1213113 },
            { 1428542, 1428639, 1177156, 1213113 },
            { 1428542, 1428656, 1213151, 1213113 },
            { 1428542, 1428673, 1177156, 1213113 },
            { 1428542, 1301427, 1177156, 1213113 },
            { 1428542, 1428694, 1177156, 1213113 },
            { 1428542, 1428719, 1213151, 1213113 },
            { 1428542, 1428738, 1213151, 1213113 },
            { 1428755, 1428790, 1177433, 1243275 },
            { 1428755, 1428807, 1177433, 1243275 },
            { 1428755, 1428828, 1301364, 1213113 }
        };

        /// <summary>
        /// Each of the 9 rows holds three text ids for InstanceHolder017.AlterScript. Their output
        /// is appended after all column scripts.
        /// </summary>
        private static readonly int[,] AlterScriptIds =
        {
            { 1427573, 1427622, 1429566 },
            { 1242821, 1429649, 1429664 },
            { 1349076, 1429729, 1429798 },
            { 1426466, 1426523, 1429944 },
            { 1426548, 1426523, 1430039 },
            { 1349803, 1302254, 1430132 },
            { 1349803, 1430201, 1430256 },
            { 1278654, 1426696, 1430325 },
            { 1278654, 1426709, 1430392 }
        };

        /// <summary>
        /// 表结构
        /// </summary>
        public bool TableStructure(string editionName)
        { 
             // Any exception from a lookup, a grid index or a helper call lands in the catch, so
             // the method never throws to its caller.
             try
            {
                StringBuilder sql = new StringBuilder();

                // Grid dimensions come from IntConstants ids 4424 and 4428. Cells not named by
                // VersionTextIds stay null, and a placement outside these bounds throws
                // IndexOutOfRangeException, which is caught below.
                string[,] array = new string[IntConstants.GetInt(4424), IntConstants.GetInt(4428)];
                for (int k = 0; k < VersionTextIds.Length; k++)
                {
                    array[IntConstants.GetInt(4432 + 8 * k), IntConstants.GetInt(4436 + 8 * k)] = StringResources.GetText(VersionTextIds[k]);
                }
                string[,] versionAll = array;

                StringBuilder legacyVersion = new StringBuilder();
                string system = string.Empty;
                string createTime = string.Empty;
                string versionTime = string.Empty;
                string dbVersion = StringResources.GetText(1426810);
                // The start row, the row step and the dimension that bounds the loop come from ids
                // 5104, 5120 and 5124. Each visited row supplies three cells, read from the
                // columns given by ids 5108, 5112 and 5116.
                for (int i = IntConstants.GetInt(5104); i < versionAll.GetLength(IntConstants.GetInt(5124)); i += IntConstants.GetInt(5120))
                {
                    // If a visited cell was never filled, ToString on null throws
                    // NullReferenceException and the method returns false through the catch.
                    system = versionAll[i, IntConstants.GetInt(5108)].ToString();
                    createTime = versionAll[i, IntConstants.GetInt(5112)].ToString();
                    versionTime = versionAll[i, IntConstants.GetInt(5116)].ToString();
                    // dbVersion is the format string, with the three cells as its arguments. The
                    // builder returned by AppendFormat is then passed to FillTemplateAlt with text
                    // 25199, so that call acts on legacyVersion itself.
                    InstanceHolder1222.FillTemplateAlt(legacyVersion.AppendFormat(dbVersion, system, createTime, versionTime), StringResources.GetText(25199));
                }
                // Called after every version row has been added and before legacyVersion is read
                // for the final save.
                InstanceHolder0932.Finish(legacyVersion);

                for (int k = 0; k < ColumnScriptIds.GetLength(0); k++)
                {
                    InstanceHolder1222.FillTemplateAlt(sql, SingletonHolder016.ColumnScript(ins, StringResources.GetText(ColumnScriptIds[k, 0]), StringResources.GetText(ColumnScriptIds[k, 1]), StringResources.GetText(ColumnScriptIds[k, 2]), StringResources.GetText(ColumnScriptIds[k, 3]), editionName));
                }
                // These three extra column scripts go through InstanceHolder071.Append instead of
                // FillTemplateAlt, unlike the table rows before them and the single call after
                // them.
                InstanceHolder071.Append(sql, SingletonHolder016.ColumnScript(ins, StringResources.GetText(1242821), StringResources.GetText(1428847), StringResources.GetText(1177156), StringResources.GetText(1213113), editionName));
                InstanceHolder071.Append(sql, SingletonHolder016.ColumnScript(ins, StringResources.GetText(1242821), StringResources.GetText(1428882), StringResources.GetText(1213151), StringResources.GetText(1213113), editionName));
                InstanceHolder071.Append(sql, SingletonHolder016.ColumnScript(ins, StringResources.GetText(1242821), StringResources.GetText(1428917), StringResources.GetText(1177433), StringResources.GetText(1428942), editionName));
                InstanceHolder1222.FillTemplateAlt(sql, SingletonHolder016.ColumnScript(ins, StringResources.GetText(1428963), StringResources.GetText(1027531), StringResources.GetText(1177156), StringResources.GetText(1213113), editionName));

                // extraSql is kept apart from sql. Its four texts are passed to ReadInt at once,
                // and the same text is later merged into the saved script.
                StringBuilder extraSql = new StringBuilder();
                InstanceHolder1222.FillTemplateAlt(extraSql, StringResources.GetText(1428992));
                InstanceHolder1222.FillTemplateAlt(extraSql, StringResources.GetText(5513));
                InstanceHolder1222.FillTemplateAlt(extraSql, StringResources.GetText(1429292));
                InstanceHolder1222.FillTemplateAlt(extraSql, StringResources.GetText(22769));
                InstanceHolder0042.ReadInt(extraSql.ToString(), editionName);

                // Alter scripts use the same ins and editionName as the column scripts and are
                // appended to sql after them.
                for (int k = 0; k < AlterScriptIds.GetLength(0); k++)
                {
                    InstanceHolder1222.FillTemplateAlt(sql, InstanceHolder017.AlterScript(ins, StringResources.GetText(AlterScriptIds[k, 0]), StringResources.GetText(AlterScriptIds[k, 1]), StringResources.GetText(AlterScriptIds[k, 2]), editionName));
                }

                // FormatText receives the column and alter text, the version rows and the extra
                // block in that order. Its result is saved only if every earlier step completed
                // without throwing.
                InstanceHolder044.SaveScript(InstanceHolder0102.FormatText(sql.ToString(), legacyVersion.ToString(), extraSql.ToString()), versionScript);
            }
            catch (Exception ex)
            {
                // The log line is message text 1430461 followed by SingletonHolder127.Describe of
                // the exception.
                InstanceHolder011.Error(StringResources.GetText(1430461) + SingletonHolder127.Describe(ex));
                return false;
            }

            // When the steps above complete, the result is fixed by a constant; a caught failure
            // is logged and returns false.
            return IntConstants.GetInt(5128) != 0;
        }
        /// <summary>
        /// 表数据
        /// </summary>
        /// <param name="EditionName"></param>
        /// <returns></returns>
        public bool TableData(string EditionName, double version)
        {
            // Declared outside the try but used only inside it. It is replaced with a new builder
            // before the last step.
            StringBuilder sql = new StringBuilder();
            try
            {
                // The builder is not cleared after these two texts go to ReadErrorCode. They stay
                // at the head of sql and are part of the text saved and passed to ReadInt further
                // down.
                AppendTexts(sql, 1430492, 1430654);
                InstanceHolder137.ReadErrorCode(sql.ToString());
                InstanceHolder0772.TableExists(this, EditionName);

                // This block is added only when version is below the threshold stored under id
                // 5132; otherwise the method continues straight to the next text.
                if (version < IntConstants.GetDouble(5132))
                {
                    sql.AppendFormat(StringResources.GetText(1430711), EditionName);
                }
                sql.AppendFormat(StringResources.GetText(1430792), EditionName);
                // The separator array's size comes from id 5140 and is passed to FillTemplate with
                // text 1430877.
                InstanceHolder1272.FillTemplate(sql, StringResources.GetText(1430877), ArrayFactory.CreateSeparators(IntConstants.GetInt(5140)));
                AppendTexts(sql, 1433475, 1433592, 1433607, 1433668, 1433773, 1433852, 1433959, 1434093, 1434178, 1434267, 1434461, 1434514, 1434549, 1434576, 1434607, 1434690, 1307512);
                // Extra block added only when EditionName matches text 1434751 under
                // InstanceHolder45.TextEquals.
                if (InstanceHolder45.TextEquals(EditionName, StringResources.GetText(1434751)))
                {
                    AppendTexts(sql, 1434760, 5513, 1434932, 1307512);
                }
                AppendTexts(sql, 1435074, 1435242, 1435295, 1435372, 1435467, 1435512, 1435583, 1435467, 1435702, 1435797, 1435892, 1436054, 1436200, 1436325, 1436448, 1436624, 1436739, 1436860, 1436979, 1307167, 1437181, 1307512, 1437395, 1437549, 1437636, 1437711, 1437939, 1437988, 1440752, 1437636, 1440898, 1441092);
                InstanceHolder1222.FillTemplateAlt(sql, StringResources.GetText(1441131));
                InstanceHolder1222.FillTemplateAlt(sql, StringResources.GetText(1441258));
                InstanceHolder1222.FillTemplateAlt(sql, StringResources.GetText(1441313));
                AppendTexts(sql, 1442171, 1307167, 1442449, 1442883, 1442894, 1443019, 1443030, 1454106);
                // A second, separate version threshold (id 5144) controls this block. A version
                // below both thresholds gets both blocks.
                if (version < IntConstants.GetDouble(5144))
                {
                    AppendTexts(sql, 1454115, 1454301, 1454481, 1307167, 1454580, 22769, 1455732, 1307167, 1455837, 1307512);
                }
                AppendTexts(sql, 1456997, 1457181, 1457234, 1457376, 1457522);
                // Only the part of EditionName cut by Nugget.Slice with the bounds from ids 5152
                // and 5156 is compared with text 42815, not the whole name.
                if (InstanceHolder45.TextEquals(Nugget.Slice(EditionName, IntConstants.GetInt(5152), IntConstants.GetInt(5156)), StringResources.GetText(42815)))
                {
                    AppendTexts(sql, 1457936);
                }
                AppendTexts(sql, 1458314, 1458399, 1458549);
                // The save comes before ReadInt, so the script is saved even if ReadInt then
                // throws.
                InstanceHolder044.SaveScript(sql.ToString(), versionScript);
                InstanceHolder0042.ReadInt(sql.ToString(), EditionName);

                // A fresh builder makes text 1458715 go to ReadInt on its own, after the main
                // script.
                sql = new StringBuilder();
                AppendTexts(sql, 1458715);
                InstanceHolder0042.ReadInt(sql.ToString(), EditionName);
            }
            catch (Exception ex)
            {
                // Logged with message text 1461853, so its failures can be told apart from those
                // of the other two methods.
                InstanceHolder011.Error(StringResources.GetText(1461853) + SingletonHolder127.Describe(ex));
                return false;
            }
            // The same constant-based result as the other methods; every caught exception returns
            // false instead.
            return IntConstants.GetInt(5160) != 0;
        }
        /// <summary>
        /// 表数据（除任务单相关）
        /// </summary>
        /// <param name="EditionName"></param>
        /// <returns></returns>
        public bool TableChuOldData(string EditionName)
        {
            string sql = string.Empty;
            try
            {
                // Five texts are each joined with a separator array whose size comes from ids 5164
                // to 5180 in turn. The results are concatenated in that order into one string.
                sql = InstanceHolder117.Join(StringResources.GetText(1461884), ArrayFactory.CreateSeparators(IntConstants.GetInt(5164)))
                    + InstanceHolder117.Join(StringResources.GetText(1464616), ArrayFactory.CreateSeparators(IntConstants.GetInt(5168)))
                    + InstanceHolder117.Join(StringResources.GetText(1466102), ArrayFactory.CreateSeparators(IntConstants.GetInt(5172)))
                    + InstanceHolder117.Join(StringResources.GetText(1488228), ArrayFactory.CreateSeparators(IntConstants.GetInt(5176)))
                    + InstanceHolder117.Join(StringResources.GetText(1495272), ArrayFactory.CreateSeparators(IntConstants.GetInt(5180)));
                // Saving happens before the ReadInt call, so a failure inside ReadInt still leaves
                // this script saved.
                InstanceHolder044.SaveScript(sql, versionScript);
                InstanceHolder0042.ReadInt(sql, EditionName);
            }
            catch (Exception ex)
            {
                // Logged with message text 1498848, distinct from the other methods' messages.
                InstanceHolder011.Error(StringResources.GetText(1498848) + SingletonHolder127.Describe(ex));
                return false;
            }

            // As with the other steps, the result on success is a constant; a failed save or run
            // returns false.
            return IntConstants.GetInt(5184) != 0;
        }

        /// <summary>
        /// Appends each resolved text through InstanceHolder071.Append in argument order. Repeated
        /// ids are appended again each time, and an empty id list leaves sql unchanged.
        /// </summary>
        private static void AppendTexts(StringBuilder sql, params int[] textIds)
        {
            foreach (int textId in textIds)
            {
                InstanceHolder071.Append(sql, StringResources.GetText(textId));
            }
        }
    }
}
