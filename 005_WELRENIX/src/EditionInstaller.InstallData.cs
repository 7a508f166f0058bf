/*
 * Builds a SQL installation script from an ordered list of text-producing sections, runs it, then
 * returns a Boolean chosen by comparing the script text with an edition name. One
 * Initial_SQLTableInstallData object is passed through every section delegate, and each result is
 * stored in a string array at a slot looked up through StringResolver. The filled array is joined
 * and combined with the caller's SQL, then combined with InstallDataScript and handed to
 * ScriptExecutor. Execution happens before the comparison, and both possible return values come
 * from StringResolver rather than from literals.
 */
using ClassLibraryMD;
using System;
using System.Data.SqlClient;
using RALMEVEL.DBUtility;
using Singletons;
using System.IO;

namespace WELRENIX
{
    internal partial class EditionInstaller : BasePhoneInterface
    {
        #region 添加Intal表
        /// <summary>
        /// 添加Intal表
        /// </summary>
        /// <param name="SqlStr">SQl语句</param>
        /// <param name="InstallData">Intal表脚本数据</param>
        public Boolean Initial_SQLTableInstallData(string SqlStr, Initial_SQLTableInstallData InstallData, string EditionName)
        {
            // A null argument is replaced with an instance from InstallDataFactory, so every
            // section delegate below receives a non-null object.
            if (InstallData == null)
                InstallData = InstallDataFactory.Create();
            // The array length is whatever StringResolver returns for this key. Every slot index
            // written in the loop must fall below that length, or the array write throws
            // IndexOutOfRangeException.
            string[] arrayStr = StringArrayFactory.CreateArray(StringResolver.GetInt(122108));

            // Each entry is a method group converted to a delegate that turns the install data
            // into one piece of script text. Position matters: entry i is written to the slot
            // resolved from key 122112 + i * 4, so inserting, removing or reordering an entry
            // shifts the slot for every later section.
            Func<Initial_SQLTableInstallData, string>[] sections = new Func<Initial_SQLTableInstallData, string>[] {
                InstanceHolder1182.ToText, Truss.ToText, InstanceHolder0652.ToText, InstanceHolder0052.ToText,
                Idol.ToText, SingletonHolder066.ToText, InstanceHolder0442.ToText, InstanceHolder055.ToText,
                InstanceHolder003.ToText, InstanceHolder12.ToText, InstanceHolder15.ToText, ScriptSection01.ToText,
                SingletonHolder063.ToText, InstanceHolder072.ToText, InstanceHolder0482.ToText, Kettle.ToText,
                Opal.ToText, ScriptSection02.ToText, Dormer.ToText, InstanceHolder129.ToText,
                Lathe.ToText, InstanceHolder1202.ToText, ScriptSection03.ToText, SingletonHolder109.ToText,
                InstanceHolder067.ToText, SingletonHolder018.ToText, ScriptSection04.ToText, InstanceHolder0562.ToText,
                InstanceHolder047.ToText, ScriptSection05.ToText, InstanceHolder20.ToText, Gasket.ToText,
                InstanceHolder0092.ToText, InstanceHolder126.ToText, InstanceHolder112.ToText, Inventory.ToText,
                ScriptSection06.ToText, InstanceHolder1302.ToText, InstanceHolder0702.ToText, InstanceHolder068.ToText,
                SingletonHolder132.ToText, InstanceHolder38.ToText, SingletonHolder011.ToText, Barrel.ToText,
                InstanceHolder028.ToText, InstanceHolder104.ToText, Dowel.ToText, InstanceHolder19.ToText,
                InstanceHolder0242.ToText, ScriptSection07.ToText, InstanceHolder073.ToText, ScriptSection08.ToText,
                Thimble.ToText, Ledger.ToText, Quiver.ToText, Zinc.ToText,
                Davit.ToText, SingletonHolder139.ToText, InstanceHolder33.ToText, InstanceHolder22.ToText,
                ScriptSection09.ToText, InstanceHolder0162.ToText, SingletonHolder051.ToText, Plinth.ToText,
                ScriptSection10.ToText, ScriptSection11.ToText, InstanceHolder097.ToText, SingletonHolder056.ToText,
                SingletonHolder101.ToText, SingletonHolder072.ToText, ScriptSection12.ToText, InstanceHolder004.ToText,
                InstanceHolder069.ToText, ScriptSection13.ToText, ScriptSection14.ToText, InstanceHolder0832.ToText,
                SingletonHolder124.ToText, SingletonHolder068.ToText, SingletonHolder123.ToText, ScriptSection15.ToText,
                ScriptSection16.ToText, SingletonHolder020.ToText, InstanceHolder128.ToText, ScriptSection17.ToText,
                InstanceHolder0912.ToText, SingletonHolder137.ToText, InstanceHolder0262.ToText, InstanceHolder1162.ToText,
                Yoke.ToText, ScriptSection18.ToText, SingletonHolder021.ToText, SingletonHolder134.ToText,
                InstanceHolder102.ToText, InstanceHolder012.ToText, SingletonHolder036.ToText, SingletonHolder094.ToText,
                Hinge.ToText, Anchor.ToText, ScriptSection19.ToText, SingletonHolder141.ToText,
                InstanceHolder1292.ToText, Ferrule.ToText, InstanceHolder039.ToText, Sextant.ToText,
                Keystone.ToText, Tinder.ToText, InstanceHolder0812.ToText, SingletonHolder142.ToText,
                InstanceHolder045.ToText, SingletonHolder034.ToText, InstanceHolder0152.ToText, Mallet.ToText,
                SingletonHolder015.ToText, InstanceHolder043.ToText, ScriptSection20.ToText, InstanceHolder05.ToText,
                InstanceHolder016.ToText, InstanceHolder147.ToText, Corbel.ToText, InstanceHolder14.ToText,
                InstanceHolder0542.ToText, ScriptSection21.ToText, InstanceHolder015.ToText, InstanceHolder080.ToText,
                ScriptSection22.ToText, InstanceHolder0692.ToText, SingletonHolder048.ToText, ScriptSection23.ToText,
                SingletonHolder091.ToText, InstanceHolder23.ToText, Gantry.ToText, Canvas.ToText,
                ScriptSection24.ToText, InstanceHolder1012.ToText, Prism.ToText, Rudder.ToText,
                InstanceHolder0292.ToText, InstanceHolder056.ToText, InstanceHolder110.ToText, SingletonHolder144.ToText,
                SingletonHolder092.ToText, Transom.ToText, Shackle.ToText, ScriptSection25.ToText,
                InstanceHolder036.ToText, InstanceHolder03.ToText, SingletonHolder081.ToText, Ibex.ToText,
                InstanceHolder07.ToText, InstanceHolder32.ToText, InstanceHolder095.ToText, Turret.ToText,
                ScriptSection26.ToText, InstanceHolder101.ToText, InstanceHolder0352.ToText, InstanceHolder070.ToText,
                SingletonHolder096.ToText, InstanceHolder0062.ToText, InstanceHolder106.ToText, SingletonHolder065.ToText,
                InstanceHolder0682.ToText, InstanceHolder02.ToText, InstanceHolder124.ToText, InstanceHolder094.ToText,
                ScriptSection27.ToText, InstanceHolder0862.ToText, InstanceHolder0632.ToText, InstanceHolder1072.ToText,
                InstanceHolder135.ToText, InstanceHolder1342.ToText, InstanceHolder027.ToText, InstanceHolder0972.ToText,
                ScriptSection28.ToText, Backbuffer.ToText, InstanceHolder130.ToText, Vault.ToText,
                InstanceHolder0332.ToText, SingletonHolder090.ToText, InstanceHolder0582.ToText, InstanceHolder1092.ToText,
                ScriptSection29.ToText, InstanceHolder0952.ToText, SingletonHolder017.ToText, InstanceHolder1142.ToText,
                Fathom.ToText, Zone.ToText, SingletonHolder079.ToText, InstanceHolder0622.ToText,
                Yardarm.ToText, SingletonHolder003.ToText, Gateway.ToText, Eyelet.ToText,
                SingletonHolder062.ToText, InstanceHolder0112.ToText, ScriptSection30.ToText, InstanceHolder13.ToText,
                InstanceHolder1212.ToText, InstanceHolder36.ToText, SingletonHolder147.ToText, InstanceHolder061.ToText,
                Tenon.ToText, SingletonHolder035.ToText, ScriptSection31.ToText, SingletonHolder130.ToText,
                InstanceHolder033.ToText, ScriptSection32.ToText, InstanceHolder0222.ToText, Jetty.ToText,
                ScriptSection33.ToText, SingletonHolder095.ToText, Knot.ToText, InstanceHolder141.ToText,
                InstanceHolder078.ToText, InstanceHolder1432.ToText, SingletonHolder088.ToText, SingletonHolder085.ToText,
                Sconce.ToText, InstanceHolder18.ToText, InstanceHolder0302.ToText, InstanceHolder087.ToText,
                SingletonHolder058.ToText, InstanceHolder0852.ToText, InstanceHolder49.ToText, ScriptSection34.ToText,
                InstanceHolder0392.ToText, ScriptSection35.ToText, Scheduler.ToText, ScriptSection36.ToText,
                InstanceHolder023.ToText, InstanceHolder119.ToText, SingletonHolder102.ToText, InstanceHolder040.ToText,
                InstanceHolder0782.ToText, Awning.ToText, InstanceHolder007.ToText, SingletonHolder042.ToText,
                Pylon.ToText, Orbit.ToText, ScriptSection37.ToText, SingletonHolder044.ToText,
                SingletonHolder098.ToText, Funnel.ToText, ScriptSection38.ToText, Axle.ToText,
                SingletonHolder135.ToText, Jigsaw.ToText, InstanceHolder120.ToText, InstanceHolder100.ToText,
                InstanceHolder0592.ToText, Heuristic.ToText, InstanceHolder31.ToText, ScriptSection39.ToText,
                InstanceHolder17.ToText, InstanceHolder0822.ToText, InstanceHolder127.ToText, InstanceHolder035.ToText,
                SingletonHolder038.ToText
            };
            // The loop makes one delegate call per entry, in array order, so the sections run in
            // the order listed above.
            for (int i = 0; i < sections.Length; i++)
            {
                // The keys step by four from 122112: i = 0 reads key 122112, i = 1 reads 122116,
                // and i = 2 reads 122120. The resolved values, not i, decide where each text
                // lands. If two keys resolve to the same slot, the later section overwrites the
                // earlier one.
                arrayStr[StringResolver.GetInt(122112 + i * 4)] = sections[i](InstallData);
            }

            // The join runs only after the loop has filled the slots, so the joined text follows
            // the slot order of arrayStr rather than the order of the delegate list.
            string InstallScript = ScriptJoiner.JoinArray(arrayStr);
            // SqlStr is combined into InstallScript here, so it becomes part of both the executed
            // text and the text compared below.
            InstallScript = ScriptCombiner.Combine(InstallScript, SqlStr);
            // InstallDataScript is combined only into the argument passed to Execute. The
            // InstallScript variable stays without it, so the later comparison sees only the
            // generated sections plus SqlStr.
            ScriptExecutor.Execute(ScriptCombiner.Combine(InstallDataScript, InstallScript));

            // The converted script text is compared with EditionName. A result at or below the
            // resolved threshold takes the first branch, and anything above it takes the second.
            if (VersionComparer.Compare(ScriptTextConverter.ToText(InstallScript), EditionName) <= StringResolver.GetInt(123140))
            {
                // This branch returns true only when the integer resolved for its key is nonzero.
                return StringResolver.GetInt(123144) != 0;
            }
            else
            {
                // Like the other branch, this returns whether the integer resolved for its own key
                // is nonzero, so neither outcome is fixed in code.
                return StringResolver.GetInt(123148) != 0;
            }
        }
        #endregion
    }
}
