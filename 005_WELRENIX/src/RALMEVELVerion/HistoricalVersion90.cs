/*
 * Builds batches of text from resource strings and helper builders, then runs them through
 * InstanceHolder044.Execute and InstanceHolder0042.ReadInt, reporting a boolean to the caller.
 * TableStructure appends 29 fragments in a fixed order and executes them as one batch, turning any
 * exception into a log entry and false. TableData chooses extra fragments from the edition name
 * and from InstanceHolder140.Exists checks, executes the batch, then passes the same text to
 * ReadInt. Script_BelratorLoginIDBrachytmema reads a text file beside the application, joins its
 * non-empty lines and hands them to ReadInt. The ins field is the first argument to every builder
 * and check, and versionScript is the second argument to every Execute call.
 */
using System.IO;
using System.Text;
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using ClassLibrary1;
using Singletons;

namespace WELRENIX.RALMEVELVerion
{
    /// 9.0版本数据升级
    internal class HistoricalVersion90
    {
        /// <summary>
        /// Created once per HistoricalVersion90 and shared by all three methods, so every builder
        /// and existence check in one instance receives the same Install object.
        /// </summary>
        Install ins = new Install();

        /// <summary>
        /// Read from resources when the object is constructed and passed unchanged as the second
        /// argument to each Execute call in this class.
        /// </summary>
        string versionScript = StringResources.GetText(1650326);

        public HistoricalVersion90()
        {
        }

        /// <summary>
        /// 表结构
        /// </summary>
        /// <returns></returns>
        public bool TableStructure(string editionName)
        {
            // All fragments are collected here so that Execute receives them as a single string in
            // the order they were appended.
            StringBuilder sqlStr = new StringBuilder();

            // The try covers both building and executing, so an exception from any builder or from
            // Execute ends in the catch. No fragment is executed on its own before that.
            try
            {
                // The first three calls share the same first, third and fourth resource keys and
                // differ only in the second. editionName is passed through unchanged to every
                // builder.
                sqlStr.Append(SingletonHolder016.BuildAlterScript(ins, StringResources.GetText(3267156), StringResources.GetText(3267193), StringResources.GetText(1582169), StringResources.GetText(1243275), editionName));
                sqlStr.Append(SingletonHolder016.BuildAlterScript(ins, StringResources.GetText(3267156), StringResources.GetText(3267220), StringResources.GetText(1582169), StringResources.GetText(1243275), editionName));
                sqlStr.Append(SingletonHolder016.BuildAlterScript(ins, StringResources.GetText(3267156), StringResources.GetText(3267249), StringResources.GetText(1582169), StringResources.GetText(1243275), editionName));
                sqlStr.Append(SingletonHolder016.BuildAlterScript(ins, StringResources.GetText(1242821), StringResources.GetText(3267278), StringResources.GetText(1213151), StringResources.GetText(3267297), editionName));
                sqlStr.Append(SingletonHolder016.BuildAlterScript(ins, StringResources.GetText(1426404), StringResources.GetText(3267322), StringResources.GetText(1177433), StringResources.GetText(1243275), editionName));
                sqlStr.Append(SingletonHolder016.BuildAlterScript(ins, StringResources.GetText(1426404), StringResources.GetText(3267339), StringResources.GetText(1213151), StringResources.GetText(1213113), editionName));
                sqlStr.Append(SingletonHolder016.BuildAlterScript(ins, StringResources.GetText(1177104), StringResources.GetText(1242858), StringResources.GetText(1177156), StringResources.GetText(3267366), editionName));
                sqlStr.Append(SingletonHolder016.BuildAlterScript(ins, StringResources.GetText(1177104), StringResources.GetText(3267451), StringResources.GetText(1177433), StringResources.GetText(1243275), editionName));
                // InstanceHolder017.BuildScript takes three resource keys plus the edition name,
                // where SingletonHolder016.BuildAlterScript takes four.
                sqlStr.Append(InstanceHolder017.BuildScript(ins, StringResources.GetText(3267470), StringResources.GetText(1293131), StringResources.GetText(3267507), editionName));
                sqlStr.Append(InstanceHolder017.BuildScript(ins, StringResources.GetText(3267572), StringResources.GetText(3267619), StringResources.GetText(3267634), editionName));
                // This pair uses the same first two keys: the BuildAlterScript fragment is placed
                // before the BuildScript fragment in the batch. The same two keys are used again
                // by the first BuildUpdateScript call in TableData.
                sqlStr.Append(SingletonHolder016.BuildAlterScript(ins, StringResources.GetText(3267709), StringResources.GetText(3267748), StringResources.GetText(1213151), StringResources.GetText(1213113), editionName));
                sqlStr.Append(InstanceHolder017.BuildScript(ins, StringResources.GetText(3267709), StringResources.GetText(3267748), StringResources.GetText(3267761), editionName));
                // These first two keys reappear in the second BuildUpdateScript call in TableData.
                sqlStr.Append(SingletonHolder016.BuildAlterScript(ins, StringResources.GetText(1301126), StringResources.GetText(3267826), StringResources.GetText(1177433), StringResources.GetText(1243275), editionName));
                sqlStr.Append(SingletonHolder016.BuildAlterScript(ins, StringResources.GetText(3267845), StringResources.GetText(3267872), StringResources.GetText(1426328), StringResources.GetText(1243275), editionName));
                sqlStr.Append(SingletonHolder016.BuildAlterScript(ins, StringResources.GetText(3267845), StringResources.GetText(3267905), StringResources.GetText(1426328), StringResources.GetText(1243275), editionName));
                sqlStr.Append(SingletonHolder016.BuildAlterScript(ins, StringResources.GetText(3267845), StringResources.GetText(3267936), StringResources.GetText(1426328), StringResources.GetText(1243275), editionName));
                sqlStr.Append(SingletonHolder016.BuildAlterScript(ins, StringResources.GetText(3267845), StringResources.GetText(3267963), StringResources.GetText(1426328), StringResources.GetText(1243275), editionName));
                sqlStr.Append(SingletonHolder016.BuildAlterScript(ins, StringResources.GetText(3267845), StringResources.GetText(3267990), StringResources.GetText(1426328), StringResources.GetText(1243275), editionName));
                sqlStr.Append(SingletonHolder016.BuildAlterScript(ins, StringResources.GetText(3267845), StringResources.GetText(3268017), StringResources.GetText(1213151), StringResources.GetText(1213113), editionName));
                sqlStr.Append(SingletonHolder016.BuildAlterScript(ins, StringResources.GetText(3267845), StringResources.GetText(3268060), StringResources.GetText(1213151), StringResources.GetText(1213113), editionName));
                sqlStr.Append(SingletonHolder016.BuildAlterScript(ins, StringResources.GetText(3268101), StringResources.GetText(3268136), StringResources.GetText(1177433), StringResources.GetText(1243275), editionName));
                sqlStr.Append(SingletonHolder016.BuildAlterScript(ins, StringResources.GetText(3268101), StringResources.GetText(3268175), StringResources.GetText(1213455), StringResources.GetText(1213113), editionName));
                sqlStr.Append(SingletonHolder016.BuildAlterScript(ins, StringResources.GetText(3268208), StringResources.GetText(1027568), StringResources.GetText(1302039), StringResources.GetText(1213113), editionName));
                sqlStr.Append(SingletonHolder016.BuildAlterScript(ins, StringResources.GetText(3268251), StringResources.GetText(1293256), StringResources.GetText(1177433), StringResources.GetText(1243275), editionName));
                sqlStr.Append(SingletonHolder016.BuildAlterScript(ins, StringResources.GetText(3268290), StringResources.GetText(3268349), StringResources.GetText(3268372), StringResources.GetText(1243275), editionName));
                sqlStr.Append(InstanceHolder017.BuildScript(ins, StringResources.GetText(3222309), StringResources.GetText(1293131), StringResources.GetText(3268399), editionName));
                // The DeleteStatementBuilder fragment comes before the two BuildScript fragments
                // that share its first key, 1302787, so its text precedes theirs in the executed
                // batch.
                sqlStr.Append(DeleteStatementBuilder.Build(ins, StringResources.GetText(1302787), StringResources.GetText(3268482), editionName));
                sqlStr.Append(InstanceHolder017.BuildScript(ins, StringResources.GetText(1302787), StringResources.GetText(1348462), StringResources.GetText(3268571), editionName));
                sqlStr.Append(InstanceHolder017.BuildScript(ins, StringResources.GetText(1302787), StringResources.GetText(3267748), StringResources.GetText(3268664), editionName));

                // The whole batch is executed in one call, and only after every fragment has been
                // built.
                InstanceHolder044.Execute(sqlStr.ToString(), this.versionScript);
            }
            catch(Exception e)
            {
                // The log text is a resource prefix followed by the exception message. The
                // exception is not rethrown, so callers see only false.
                InstanceHolder011.WriteLog(string.Concat(StringResources.GetText(3268757), e.Message));
                return false;
            }

            // When the statements above succeed the result comes from a stored constant; a failed
            // batch is logged and reported to the caller as false.
            return IntConstants.GetInt(138888) != 0;
        }


        /// <summary>
        /// 表数据
        /// </summary>
        /// <returns></returns>
        public bool TableData(string EditionName)
        {
            StringBuilder sqlStr = new StringBuilder();

            // This default stays in effect when neither substring test below matches.
            string table_NameValue = StringResources.GetText(3268788);

            // The offset and length come from integer constants. If EditionName is too short,
            // Substring throws ArgumentOutOfRangeException; if it is null, a
            // NullReferenceException is thrown. TableData has no try, so either exception reaches
            // the caller.
            if (EditionName.Substring(IntConstants.GetInt(138892), IntConstants.GetInt(138896)) == StringResources.GetText(29001))
            {
                table_NameValue = StringResources.GetText(3268795);
            }

            // This test runs after the first, so if both match, this assignment wins.
            if (EditionName.Substring(IntConstants.GetInt(138900), IntConstants.GetInt(138904)) == StringResources.GetText(42815))
            {
                table_NameValue = StringResources.GetText(3268804);
            }

            // With no arguments, AppendFormat still parses the resource text as a format string:
            // "{{" becomes "{", and a placeholder such as "{0}" throws FormatException.
            sqlStr.AppendFormat(StringResources.GetText(3268811));
            sqlStr.AppendFormat(StringResources.GetText(3268898));
            sqlStr.Append(SingletonHolder128.BuildUpdateScript(ins, StringResources.GetText(3267709), StringResources.GetText(3267748), StringResources.GetText(1025432), EditionName));
            sqlStr.Append(SingletonHolder128.BuildUpdateScript(ins, StringResources.GetText(1301126), StringResources.GetText(3267826), StringResources.GetText(1177433), EditionName));
            sqlStr.AppendFormat(StringResources.GetText(3269504));
            sqlStr.AppendFormat(StringResources.GetText(3272348));
            // The chosen table_NameValue is spliced between two resource strings, and the result
            // is then parsed as a format string like the other AppendFormat calls.
            sqlStr.AppendFormat(string.Concat(StringResources.GetText(3273472), table_NameValue, StringResources.GetText(3274882)));
            sqlStr.Append(SingletonHolder128.BuildUpdateScript(ins, StringResources.GetText(1177104), StringResources.GetText(3268017), StringResources.GetText(1025432), EditionName));
            sqlStr.Append(SingletonHolder128.BuildUpdateScript(ins, StringResources.GetText(1177104), StringResources.GetText(3268060), StringResources.GetText(1025432), EditionName));
            sqlStr.AppendFormat(StringResources.GetText(3275228));

            // The three edition branches are exclusive, and the first match wins. If none matches,
            // no edition-specific fragments are added.
            if (Quarry.Matches(StringResources.GetText(29001), EditionName))
            {
                sqlStr.AppendFormat(StringResources.GetText(3275430));
                // The same two Exists checks repeat in every branch. Each one decides
                // independently whether its branch-specific fragment is appended, so a branch adds
                // zero, one or two extra fragments.
                if (InstanceHolder140.Exists(ins, StringResources.GetText(1177104), StringResources.GetText(3281496)))
                {
                    sqlStr.AppendFormat(StringResources.GetText(3281533));
                }
                if (InstanceHolder140.Exists(ins, StringResources.GetText(1177104), StringResources.GetText(3286445)))
                {
                    sqlStr.AppendFormat(StringResources.GetText(3286480));
                }
            }
            else if (Quarry.Matches(StringResources.GetText(124784), EditionName))
            {
                sqlStr.AppendFormat(StringResources.GetText(3291438));
                if (InstanceHolder140.Exists(ins, StringResources.GetText(1177104), StringResources.GetText(3281496)))
                {
                    sqlStr.AppendFormat(StringResources.GetText(3297376));
                }
                if (InstanceHolder140.Exists(ins, StringResources.GetText(1177104), StringResources.GetText(3286445)))
                {
                    sqlStr.AppendFormat(StringResources.GetText(3302414));
                }
            }
            else if (Quarry.Matches(StringResources.GetText(42815), EditionName))
            {
                sqlStr.AppendFormat(StringResources.GetText(3307496));
                if (InstanceHolder140.Exists(ins, StringResources.GetText(1177104), StringResources.GetText(3281496)))
                {
                    sqlStr.AppendFormat(StringResources.GetText(3313512));
                }
                if (InstanceHolder140.Exists(ins, StringResources.GetText(1177104), StringResources.GetText(3286445)))
                {
                    sqlStr.AppendFormat(StringResources.GetText(3318276));
                }
            }

            // These fragments are appended for every edition.
            sqlStr.AppendFormat(StringResources.GetText(3322860));
            sqlStr.AppendFormat(StringResources.GetText(3323288));

            // A third substring test with its own constants. It carries the same exception risk
            // for short or null edition names.
            if (EditionName.Substring(IntConstants.GetInt(138976), IntConstants.GetInt(138980)) == StringResources.GetText(29001))
            {
                sqlStr.AppendFormat(StringResources.GetText(3327850));
            }

            sqlStr.AppendFormat(StringResources.GetText(3328492));

            // Unlike TableStructure, there is no try here, so an exception from a builder, a
            // format string or Execute propagates to the caller.
            InstanceHolder044.Execute(sqlStr.ToString(), this.versionScript);

            //执行时的行数
            int returnValue = InstanceHolder0042.ReadInt(sqlStr.ToString(), EditionName);

            // The result is read from an integer constant and does not depend on the value
            // returned by ReadInt.
            return IntConstants.GetInt(138992) != 0;
        }


        /// <summary>
        /// Reads a file from the application base directory, joins its non-empty lines, passes the
        /// text to InstanceHolder0042.ReadInt and returns a constant-derived boolean. All
        /// exceptions are swallowed.
        /// </summary>
        public bool Script_BelratorLoginIDBrachytmema(string EditionName)
        {
            // line starts as an empty string rather than null, so the while loop runs at least
            // once.
            string line = "";
            string result = ""; 
            string versionScriptShow = "";
            try
            {
                // The path is the application base directory with a resource name appended, and
                // the encoding is looked up by a resource name. A missing file or an unknown
                // encoding name throws inside the try and is swallowed.
                StreamReader sr1 = new StreamReader(string.Concat(AppDomain.CurrentDomain.BaseDirectory, StringResources.GetText(3332062)), Encoding.GetEncoding(StringResources.GetText(1426289)));

                // The loop ends once ReadLine returns null at the end of the stream.
                while (line != null)
                {
                    line = sr1.ReadLine();
                    if (line != null)
                    {
                        // Only exactly empty lines are skipped; whitespace-only lines are kept.
                        // For lines "a", "", "b" the result is "a", the separator, "b", the
                        // separator.
                        if (!line.Equals(""))
                        {
                            result += line + StringResources.GetText(25199);
                        }
                    }
                }

                sr1.Close();
                // result is already a string, so ToString returns the same text.
                versionScriptShow = result.ToString();
                // Text that is empty or whitespace after trimming is not sent to ReadInt.
                if (!string.IsNullOrEmpty(versionScriptShow.Trim()))
                {
                    // This is the same ReadInt call that ends TableData, here given the file
                    // contents instead of a built batch.
                    int returnValue = InstanceHolder0042.ReadInt(versionScriptShow, EditionName);
                }
            }
            catch
            { }           
             
            // Errors caught above are not reported, so the caller cannot tell a failed read from a
            // successful one.
            return IntConstants.GetInt(138996) != 0;
        }

    }
}
