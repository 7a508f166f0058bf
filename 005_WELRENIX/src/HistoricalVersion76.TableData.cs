/*
 * Builds a series of text statements and passes each one, together with EditionName, to
 * InstanceHolder0042.ReadInt, so every step uses the same edition value. The version argument is
 * compared against thresholds from IntConstants, and older versions get extra segments. Most text
 * is collected in one StringBuilder, sb, which is reused across segments; three template steps use
 * fresh builders instead. In the middle, rows read through InstanceHolder053.SelectTable are
 * checked one at a time, and the rows that pass are joined into a single insertSql string that is
 * submitted once after the loop.
 */
using System.Text;
using System.Data;
using Singletons;
namespace WELRENIX
{
    /// <summary>
    /// 批量 添加 表格及其数据
    /// </summary>
    public partial class HistoricalVersion76
    {
        /// <summary>
        /// SqlDbs 数据连接
        /// EditionName 公司编号
        /// SerVer 历史版本库服务器
        /// SerEdition 版本号
        /// CopyRightShow 是否显示版权
        /// version 当前机构用户的版本 ，例如：6.2（如果传入的版本值为6.0，则收集历史版本库客户表格时会自动过滤最新添加的列值）
        /// </summary>
        public bool TableData( string SqlDbs, string EditionName, string SerVer, string SerEdition, bool CopyRightShow, double version)
        {
            // This first statement is sent before any version test, so it runs for every caller;
            // it joins a resource text with separators from ArrayFactory.
            InstanceHolder0042.ReadInt(InstanceHolder117.Join(StringResources.GetText(1303103), ArrayFactory.CreateSeparators(IntConstants.GetInt(4120))), EditionName);
            // The test is <=, so a version exactly equal to IntConstants.GetDouble(4124) still
            // gets this extra statement.
            if (version <= IntConstants.GetDouble(4124))
            {
                InstanceHolder0042.ReadInt(InstanceHolder0082.ToText(InstanceHolder117.Join(StringResources.GetText(1305361), ArrayFactory.CreateSeparators(IntConstants.GetInt(4132)))), EditionName);
            }
            // sb is the builder shared by most later segments; before each later segment
            // Mosaic.WriteLine is called on it, and its full text is passed to ReadInt again.
            StringBuilder sb = Drawer.CreateBuilder();
            string copyRight = StringResources.GetText(1306563);
            if (!CopyRightShow)
            {
                copyRight = StringResources.GetText(1306566);
            }
            InstanceHolder071.Append(sb, InstanceHolder0102.FormatText(StringResources.GetText(3771), copyRight, StringResources.GetText(1306569)));
            // A count is derived from a chain of calls on a resource text and compared with
            // IntConstants.GetInt(4140); the nested version test matters only when the count is
            // larger.
            if (IntComparer.GetLength(InstanceHolder002.CountRows(SingletonHolder052.CountColumns(DataAdapterExecutor.CountValues(SingletonHolder106.TrimText(InstanceHolder0082.ToText(StringResources.GetText(1306737)))), IntConstants.GetInt(4136)))) > IntConstants.GetInt(4140))
            {
                // Unlike the other version gates this one is strict, so a version equal to
                // IntConstants.GetDouble(4144) skips these ten appends.
                if (version < IntConstants.GetDouble(4144))
                {
                    InstanceHolder071.Append(sb, StringResources.GetText(1306850));
                    InstanceHolder071.Append(sb, StringResources.GetText(1307056));
                    InstanceHolder071.Append(sb, StringResources.GetText(1307167));
                    InstanceHolder071.Append(sb, StringResources.GetText(1307180));
                    InstanceHolder071.Append(sb, StringResources.GetText(1307342));
                    InstanceHolder071.Append(sb, StringResources.GetText(1307512));
                    InstanceHolder071.Append(sb, StringResources.GetText(1307521));
                    InstanceHolder071.Append(sb, StringResources.GetText(1307681));
                    InstanceHolder071.Append(sb, StringResources.GetText(1307843));
                    InstanceHolder071.Append(sb, StringResources.GetText(1307997));
                }
            }
            // These appends run for every caller, so sb now holds the header, then any gated
            // lines, then this fixed block, in that order.
            InstanceHolder071.Append(sb, StringResources.GetText(1308151));
            InstanceHolder071.Append(sb, StringResources.GetText(1307167));
            InstanceHolder071.Append(sb, StringResources.GetText(1308264));
            InstanceHolder071.Append(sb, StringResources.GetText(1308398));
            InstanceHolder071.Append(sb, StringResources.GetText(1308495));
            InstanceHolder071.Append(sb, StringResources.GetText(1308594));
            InstanceHolder071.Append(sb, StringResources.GetText(1308655));
            InstanceHolder071.Append(sb, StringResources.GetText(1308799));
            InstanceHolder071.Append(sb, StringResources.GetText(1308882));
            InstanceHolder071.Append(sb, StringResources.GetText(1309012));
            InstanceHolder071.Append(sb, StringResources.GetText(1307512));
            InstanceHolder0042.ReadInt(InstanceHolder0082.ToText(sb), EditionName);
            string querySql = StringResources.GetText(1309142);
            string insertSql = "";
            // table supplies the rows for the loop below; querySql is a fixed resource text, and
            // the connection comes from InstanceHolder114.GetConnection().
            DataTable table = InstanceHolder053.SelectTable(InstanceHolder0082.ToText(querySql), InstanceHolder114.GetConnection());
            StringBuilder sb1;
            // The loop runs only when the row count is above IntConstants.GetInt(4152); otherwise
            // insertSql stays empty and nothing is submitted.
            if (IntComparer.GetLength(InstanceHolder002.CountRows(table)) > IntConstants.GetInt(4152))
            {
                // rowIndex starts at IntConstants.GetInt(4156), and the row-count bound is read
                // from the table again on every pass.
                int rowIndex = IntConstants.GetInt(4156);
                while (rowIndex < IntComparer.GetLength(InstanceHolder002.CountRows(table)))
                {
                    // A five-part check text is built for each row, with the same formatted value
                    // of the current row placed in two slots between fixed texts.
                    string[] checkParts = StringArrayFactory.CreateArray(IntConstants.GetInt(4160));
                    checkParts[IntConstants.GetInt(4164)] = StringResources.GetText(1309322);
                    checkParts[IntConstants.GetInt(4168)] = InstanceHolder0082.ToText(SingletonHolder005.FormatDate(InstanceHolder059.GetRow(InstanceHolder002.CountRows(table), rowIndex), StringResources.GetText(1309429)));
                    checkParts[IntConstants.GetInt(4172)] = StringResources.GetText(1309444);
                    checkParts[IntConstants.GetInt(4176)] = InstanceHolder0082.ToText(SingletonHolder005.FormatDate(InstanceHolder059.GetRow(InstanceHolder002.CountRows(table), rowIndex), StringResources.GetText(1309429)));
                    checkParts[IntConstants.GetInt(4180)] = StringResources.GetText(25779);
                    // A row qualifies only if running its check text returns a row count no
                    // greater than IntConstants.GetInt(4184); rows whose check returns more are
                    // skipped.
                    if (IntComparer.GetLength(InstanceHolder002.CountRows(InstanceHolder053.SelectTable(InstanceHolder0082.ToText(StringArrayJoiner.JoinArray(checkParts)), InstanceHolder114.GetConnection()))) <= IntConstants.GetInt(4184))
                    {
                        string[] insertParts = StringArrayFactory.CreateArray(IntConstants.GetInt(4188));
                        // The previous insertSql is one of the joined parts, so each qualifying
                        // row extends the accumulated text instead of replacing it; after three
                        // qualifying rows the string carries all three.
                        insertParts[IntConstants.GetInt(4192)] = insertSql;
                        insertParts[IntConstants.GetInt(4196)] = StringResources.GetText(1309475);
                        insertParts[IntConstants.GetInt(4200)] = InstanceHolder0082.ToText(SingletonHolder005.FormatDate(InstanceHolder059.GetRow(InstanceHolder002.CountRows(table), rowIndex), StringResources.GetText(1309429)));
                        insertParts[IntConstants.GetInt(4204)] = StringResources.GetText(172089);
                        insertParts[IntConstants.GetInt(4208)] = InstanceHolder0082.ToText(SingletonHolder005.FormatDate(InstanceHolder059.GetRow(InstanceHolder002.CountRows(table), rowIndex), StringResources.GetText(1309429)));
                        insertParts[IntConstants.GetInt(4212)] = StringResources.GetText(1309611);
                        insertSql = StringArrayJoiner.JoinArray(insertParts);
                    }
                    // The step is applied whether or not the row qualified.
                    rowIndex += IntConstants.GetInt(4216);
                }
                // If no row qualified, insertSql is still the empty string it started as; the text
                // is handed to InstanceHolder137.ReadErrorCode once, after the loop, and only when
                // Rivet.IsEmpty reports it is not empty.
                if (!Rivet.IsEmpty(insertSql))
                {
                    InstanceHolder137.ReadErrorCode(InstanceHolder0082.ToText(insertSql));
                }
            }
            Mosaic.WriteLine(sb, IntConstants.GetInt(4220));
            // A template resource is filled into sb with a separator set, and the result is sent
            // with EditionName.
            InstanceHolder1272.FillTemplate(sb, StringResources.GetText(1309692), ArrayFactory.CreateSeparators(IntConstants.GetInt(4224)));
            InstanceHolder0042.ReadInt(InstanceHolder0082.ToText(sb), EditionName);
            // This gate and the next both use <= with their own thresholds, so a caller may get
            // one, both or neither of these segments.
            if (version <= IntConstants.GetDouble(4228))
            {
                Mosaic.WriteLine(sb, IntConstants.GetInt(4236));
                InstanceHolder1272.FillTemplate(sb, StringResources.GetText(1312922), ArrayFactory.CreateSeparators(IntConstants.GetInt(4240)));
                InstanceHolder0042.ReadInt(InstanceHolder0082.ToText(sb), EditionName);
            }
            // The same resource text is appended three times, interleaved with the other lines of
            // this segment.
            if (version <= IntConstants.GetDouble(4244))
            {
                Mosaic.WriteLine(sb, IntConstants.GetInt(4252));
                InstanceHolder071.Append(sb, StringResources.GetText(1314450));
                InstanceHolder071.Append(sb, StringResources.GetText(1314774));
                InstanceHolder071.Append(sb, StringResources.GetText(1314956));
                InstanceHolder071.Append(sb, StringResources.GetText(1314774));
                InstanceHolder071.Append(sb, StringResources.GetText(1315344));
                InstanceHolder071.Append(sb, StringResources.GetText(1314774));
                InstanceHolder071.Append(sb, StringResources.GetText(1315732));
                InstanceHolder071.Append(sb, StringResources.GetText(1316120));
                InstanceHolder0042.ReadInt(InstanceHolder0082.ToText(sb), EditionName);
            }
            // This segment runs for every caller and sends sb again after two more appends.
            Mosaic.WriteLine(sb, IntConstants.GetInt(4256));
            InstanceHolder071.Append(sb, StringResources.GetText(1316159));
            InstanceHolder071.Append(sb, StringResources.GetText(1316315));
            InstanceHolder0042.ReadInt(InstanceHolder0082.ToText(sb), EditionName);
            // This is the last version gate: six more lines are appended and sent only for
            // versions at or below IntConstants.GetDouble(4260).
            if (version <= IntConstants.GetDouble(4260))
            {
                Mosaic.WriteLine(sb, IntConstants.GetInt(4268));
                InstanceHolder071.Append(sb, StringResources.GetText(1316495));
                InstanceHolder071.Append(sb, StringResources.GetText(1316733));
                InstanceHolder071.Append(sb, StringResources.GetText(1317059));
                InstanceHolder071.Append(sb, StringResources.GetText(1317235));
                InstanceHolder071.Append(sb, StringResources.GetText(1317475));
                InstanceHolder071.Append(sb, StringResources.GetText(1317625));
                InstanceHolder0042.ReadInt(InstanceHolder0082.ToText(sb), EditionName);
            }
            // Each of the three templates gets its own new builder, so its text is sent without
            // the content gathered in sb.
            sb1 = Drawer.CreateBuilder();
            InstanceHolder1272.FillTemplate(sb1, StringResources.GetText(1317789), ArrayFactory.CreateSeparators(IntConstants.GetInt(4272)));
            InstanceHolder0042.ReadInt(InstanceHolder0082.ToText(sb1), EditionName);
            sb1 = Drawer.CreateBuilder();
            InstanceHolder1272.FillTemplate(sb1, StringResources.GetText(1318297), ArrayFactory.CreateSeparators(IntConstants.GetInt(4276)));
            InstanceHolder0042.ReadInt(InstanceHolder0082.ToText(sb1), EditionName);
            sb1 = Drawer.CreateBuilder();
            InstanceHolder1272.FillTemplate(sb1, StringResources.GetText(1331177), ArrayFactory.CreateSeparators(IntConstants.GetInt(4280)));
            InstanceHolder0042.ReadInt(InstanceHolder0082.ToText(sb1), EditionName);
            // These three statements are plain resource texts, sent as they are, with no builder
            // or formatting.
            InstanceHolder0042.ReadInt(StringResources.GetText(1339473), EditionName);
            InstanceHolder0042.ReadInt(StringResources.GetText(1339538), EditionName);
            InstanceHolder0042.ReadInt(StringResources.GetText(1339830), EditionName);
            // This statement is sent only when InstanceHolder45.TextEquals matches EditionName
            // against a fixed resource text.
            if (InstanceHolder45.TextEquals(EditionName, StringResources.GetText(28877)))
            {
                InstanceHolder0042.ReadInt(StringResources.GetText(1340048), EditionName);
            }
            // sb is used again here, filled through FillTemplateAlt rather than FillTemplate.
            Mosaic.WriteLine(sb, IntConstants.GetInt(4284));
            InstanceHolder1222.FillTemplateAlt(sb, StringResources.GetText(1340186));
            InstanceHolder0042.ReadInt(InstanceHolder0082.ToText(sb), EditionName);
            InstanceHolder0042.ReadInt(StringResources.GetText(1341132), EditionName);
            InstanceHolder0042.ReadInt(StringResources.GetText(1341728), EditionName);
            // The last five statements each join a resource text with a separator set from
            // ArrayFactory, like the method's first statement.
            InstanceHolder0042.ReadInt(InstanceHolder117.Join(StringResources.GetText(1342278), ArrayFactory.CreateSeparators(IntConstants.GetInt(4288))), EditionName);
            InstanceHolder0042.ReadInt(InstanceHolder117.Join(StringResources.GetText(1344928), ArrayFactory.CreateSeparators(IntConstants.GetInt(4292))), EditionName);
            InstanceHolder0042.ReadInt(InstanceHolder117.Join(StringResources.GetText(1345168), ArrayFactory.CreateSeparators(IntConstants.GetInt(4296))), EditionName);
            InstanceHolder0042.ReadInt(InstanceHolder117.Join(StringResources.GetText(1345852), ArrayFactory.CreateSeparators(IntConstants.GetInt(4300))), EditionName);
            InstanceHolder0042.ReadInt(InstanceHolder117.Join(StringResources.GetText(1347506), ArrayFactory.CreateSeparators(IntConstants.GetInt(4304))), EditionName);
            // The result is whether IntConstants.GetInt(4308) is nonzero; no value returned by the
            // calls above feeds into it.
            return IntConstants.GetInt(4308) != 0;
        }
    }
}
