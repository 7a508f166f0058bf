/*
 * Builds one database script from a large set of text fragments, runs it, and then returns a bool
 * chosen by comparing an integer read from part of that script against a resolved limit. The
 * single method first makes sure it has an install-data object, creating one when the caller
 * passes null. It then asks 281 singleton converters in turn for their text from that same object.
 * Each text goes into an array slot whose index, like the array's size, comes from
 * Singletons.StringResolver. The array is joined, passed with the caller's SqlStr to
 * ScriptCombiner.Combine, combined again with the class member InstallDataScript and handed to
 * ScriptExecutor.Execute. Only after execution returns does the method read an integer through
 * VersionComparer using EditionName, compare it to a resolved limit and turn one of two resolved
 * integers into the result.
 */
using DBUtility;
using System.Data.SqlClient;
using Newtonsoft.Json;
using System.IO;
using ClassLibraryMD.Common;
using ClassLibraryMD.BPMIPlant;
using ClassLibraryMD;
using Newtonsoft.Json.Linq;
using System.Windows.Forms;
namespace WELRENIX
{
    partial class HHERPH5_13_1
    {
        /// <summary>
        /// 手机接口
        /// </summary>
        /// <param name="SqlStr"></param>
        /// <param name="InstallData"></param>
        /// <param name="EditionName"></param>
        /// <returns></returns>
        public bool Initial_SQLTableInstallData(string SqlStr, Initial_SQLTableInstallData InstallData, string EditionName)
        {
            // Every converter below reads InstallData, so it has to be non-null before the first
            // ToText call. A null argument is replaced here rather than rejected, so passing null
            // does not end the method early. The parameter's type shares its name with this
            // method; in a parameter list C# resolves that name as the type.
            if (InstallData == null)
            {
                // The factory-made object exists only in this local parameter. C# passes the
                // reference by value, so the caller's variable is still null after the call and
                // the caller cannot read this object back. Every ToText call below receives this
                // one instance.
                InstallData = Singletons.InstallDataFactory.Create();
            }

            // The array's length is the integer the resolver returns for key 103716, not a literal
            // in this method. Each index assigned below must be less than the length of the array
            // returned here. Otherwise that assignment throws IndexOutOfRangeException, and
            // because nothing is executed until every slot has been assigned, no part of the
            // script runs in that case.
            string[] SingleFileTableNames = Singletons.StringArrayFactory.CreateArray(Singletons.StringResolver.GetInt(103716));
            // Every assignment follows one pattern. The index is StringResolver.GetInt of a
            // literal key, and the value is one singleton's ToText of InstallData. The keys rise
            // by 4 per assignment starting at 103720, so the nth assignment uses key 103720 + 4 ×
            // (n − 1). This is the first one, n = 1, with key 103720.
            SingleFileTableNames[Singletons.StringResolver.GetInt(103720)] = Singletons.InstanceHolder1182.ToText(InstallData);
            // Slot positions are decided at run time by the resolver, not by the order in which
            // these assignments are written. That order matters only when two keys resolve to the
            // same index. In that case the later assignment overwrites the earlier one, and the
            // earlier converter's text never reaches the joined script.
            SingleFileTableNames[Singletons.StringResolver.GetInt(103724)] = Singletons.Truss.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(103728)] = Singletons.InstanceHolder0652.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(103732)] = Singletons.InstanceHolder0052.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(103736)] = Singletons.Idol.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(103740)] = Singletons.SingletonHolder066.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(103744)] = Singletons.InstanceHolder0442.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(103748)] = Singletons.InstanceHolder055.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(103752)] = Singletons.InstanceHolder003.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(103756)] = Singletons.InstanceHolder12.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(103760)] = Singletons.InstanceHolder15.ToText(InstallData);
            // This is the first of the numbered ScriptSource singletons. They are interleaved with
            // the other holders rather than grouped together. Adding a fragment means adding one
            // more assignment whose resolved index is unique and lies within the array length
            // resolved above. Removing one leaves its slot holding whatever the array had there
            // before.
            SingleFileTableNames[Singletons.StringResolver.GetInt(103764)] = Singletons.ScriptSource01.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(103768)] = Singletons.SingletonHolder063.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(103772)] = Singletons.InstanceHolder072.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(103776)] = Singletons.InstanceHolder0482.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(103780)] = Singletons.Kettle.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(103784)] = Singletons.Opal.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(103788)] = Singletons.ScriptSource02.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(103792)] = Singletons.Dormer.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(103796)] = Singletons.InstanceHolder129.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(103800)] = Singletons.Lathe.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(103804)] = Singletons.InstanceHolder1202.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(103808)] = Singletons.ScriptSource03.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(103812)] = Singletons.SingletonHolder109.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(103816)] = Singletons.InstanceHolder067.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(103820)] = Singletons.SingletonHolder018.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(103824)] = Singletons.ScriptSource04.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(103828)] = Singletons.InstanceHolder0562.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(103832)] = Singletons.InstanceHolder047.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(103836)] = Singletons.ScriptSource05.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(103840)] = Singletons.InstanceHolder20.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(103844)] = Singletons.Gasket.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(103848)] = Singletons.InstanceHolder0092.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(103852)] = Singletons.InstanceHolder126.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(103856)] = Singletons.InstanceHolder112.ToText(InstallData);
            // The converters run one after another with no try/catch around them. If any ToText
            // call throws, the exception leaves the method at that point. In that case no array is
            // joined and nothing is executed, so a failing converter never produces a partly built
            // script.
            SingleFileTableNames[Singletons.StringResolver.GetInt(103860)] = Singletons.Inventory.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(103864)] = Singletons.ScriptSource06.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(103868)] = Singletons.InstanceHolder1302.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(103872)] = Singletons.InstanceHolder0702.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(103876)] = Singletons.InstanceHolder068.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(103880)] = Singletons.SingletonHolder132.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(103884)] = Singletons.InstanceHolder38.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(103888)] = Singletons.SingletonHolder011.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(103892)] = Singletons.Barrel.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(103896)] = Singletons.InstanceHolder028.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(103900)] = Singletons.InstanceHolder104.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(103904)] = Singletons.Dowel.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(103908)] = Singletons.InstanceHolder19.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(103912)] = Singletons.InstanceHolder0242.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(103916)] = Singletons.ScriptSource07.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(103920)] = Singletons.InstanceHolder073.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(103924)] = Singletons.ScriptSource08.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(103928)] = Singletons.Thimble.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(103932)] = Singletons.Ledger.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(103936)] = Singletons.Quiver.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(103940)] = Singletons.Zinc.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(103944)] = Singletons.Davit.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(103948)] = Singletons.SingletonHolder139.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(103952)] = Singletons.InstanceHolder33.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(103956)] = Singletons.InstanceHolder22.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(103960)] = Singletons.ScriptSource09.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(103964)] = Singletons.InstanceHolder0162.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(103968)] = Singletons.SingletonHolder051.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(103972)] = Singletons.Plinth.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(103976)] = Singletons.ScriptSource10.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(103980)] = Singletons.ScriptSource11.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(103984)] = Singletons.Vise.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(103988)] = Singletons.InstanceHolder0422.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(103992)] = Singletons.InstanceHolder097.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(103996)] = Singletons.SingletonHolder056.ToText(InstallData);
            // This is the 71st assignment, and its key follows the formula: 103720 + 4 × 70 =
            // 104000. The key passing 104000 changes nothing about how it is handled; it is just
            // the next step of 4 in the same sequence.
            SingleFileTableNames[Singletons.StringResolver.GetInt(104000)] = Singletons.SingletonHolder101.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104004)] = Singletons.SingletonHolder072.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104008)] = Singletons.ScriptSource12.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104012)] = Singletons.InstanceHolder004.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104016)] = Singletons.InstanceHolder069.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104020)] = Singletons.ScriptSource13.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104024)] = Singletons.ScriptSource14.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104028)] = Singletons.InstanceHolder0832.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104032)] = Singletons.SingletonHolder124.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104036)] = Singletons.SingletonHolder068.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104040)] = Singletons.InstanceHolder0502.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104044)] = Singletons.SingletonHolder123.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104048)] = Singletons.Keystone.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104052)] = Singletons.InstanceHolder1452.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104056)] = Singletons.SingletonHolder049.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104060)] = Singletons.InstanceHolder0512.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104064)] = Singletons.ScriptSource15.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104068)] = Singletons.ScriptSource16.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104072)] = Singletons.SingletonHolder020.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104076)] = Singletons.InstanceHolder128.ToText(InstallData);
            // A converter that returns null leaves null in its slot, which a string array accepts
            // without error. What that slot then contributes to the final script is decided
            // entirely by ScriptJoiner.JoinArray, not by anything in this method.
            SingleFileTableNames[Singletons.StringResolver.GetInt(104080)] = Singletons.ScriptSource17.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104084)] = Singletons.InstanceHolder0742.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104088)] = Singletons.InstanceHolder0912.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104092)] = Singletons.SingletonHolder137.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104096)] = Singletons.InstanceHolder0262.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104100)] = Singletons.InstanceHolder1162.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104104)] = Singletons.Yoke.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104108)] = Singletons.ScriptSource18.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104112)] = Singletons.SingletonHolder021.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104116)] = Singletons.SingletonHolder134.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104120)] = Singletons.InstanceHolder102.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104124)] = Singletons.ScriptSource19.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104128)] = Singletons.InstanceHolder1152.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104132)] = Singletons.InstanceHolder082.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104136)] = Singletons.InstanceHolder012.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104140)] = Singletons.SingletonHolder036.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104144)] = Singletons.SingletonHolder094.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104148)] = Singletons.Hinge.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104152)] = Singletons.Anchor.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104156)] = Singletons.SingletonHolder023.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104160)] = Singletons.InstanceHolder1042.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104164)] = Singletons.ScriptSource20.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104168)] = Singletons.SingletonHolder141.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104172)] = Singletons.ScriptSource21.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104176)] = Singletons.InstanceHolder1292.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104180)] = Singletons.Ferrule.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104184)] = Singletons.ScriptSource22.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104188)] = Singletons.SingletonHolder064.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104192)] = Singletons.InstanceHolder41.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104196)] = Singletons.InstanceHolder039.ToText(InstallData);
            // StringResolver.GetInt is called 285 times per run of this method. That is one call
            // for the array length, one for each of the 281 slot indices, and three in the version
            // check at the end. Every index and every constant used in the comparison and the
            // result therefore comes from the resolver rather than from the code itself.
            SingleFileTableNames[Singletons.StringResolver.GetInt(104200)] = Singletons.Sextant.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104204)] = Singletons.InstanceHolder010.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104208)] = Singletons.InstanceHolder08.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104212)] = Singletons.InstanceHolder0602.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104216)] = Singletons.InstanceHolder0612.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104220)] = Singletons.Tinder.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104224)] = Singletons.InstanceHolder0812.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104228)] = Singletons.SingletonHolder142.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104232)] = Singletons.InstanceHolder045.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104236)] = Singletons.SingletonHolder034.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104240)] = Singletons.InstanceHolder0152.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104244)] = Singletons.Mallet.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104248)] = Singletons.SingletonHolder015.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104252)] = Singletons.InstanceHolder043.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104256)] = Singletons.ScriptSource23.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104260)] = Singletons.InstanceHolder05.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104264)] = Singletons.InstanceHolder016.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104268)] = Singletons.InstanceHolder147.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104272)] = Singletons.Corbel.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104276)] = Singletons.InstanceHolder14.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104280)] = Singletons.InstanceHolder0542.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104284)] = Singletons.ScriptSource24.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104288)] = Singletons.InstanceHolder015.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104292)] = Singletons.InstanceHolder080.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104296)] = Singletons.ScriptSource25.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104300)] = Singletons.InstanceHolder0692.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104304)] = Singletons.SingletonHolder048.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104308)] = Singletons.ScriptSource26.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104312)] = Singletons.InstanceHolder036.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104316)] = Singletons.InstanceHolder03.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104320)] = Singletons.SingletonHolder081.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104324)] = Singletons.Ibex.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104328)] = Singletons.InstanceHolder07.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104332)] = Singletons.InstanceHolder32.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104336)] = Singletons.InstanceHolder095.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104340)] = Singletons.Turret.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104344)] = Singletons.ScriptSource27.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104348)] = Singletons.InstanceHolder101.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104352)] = Singletons.InstanceHolder0352.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104356)] = Singletons.InstanceHolder070.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104360)] = Singletons.SingletonHolder096.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104364)] = Singletons.InstanceHolder0062.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104368)] = Singletons.InstanceHolder106.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104372)] = Singletons.SingletonHolder065.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104376)] = Singletons.InstanceHolder0682.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104380)] = Singletons.InstanceHolder02.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104384)] = Singletons.InstanceHolder124.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104388)] = Singletons.InstanceHolder094.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104392)] = Singletons.ScriptSource28.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104396)] = Singletons.InstanceHolder0862.ToText(InstallData);
            // This is assignment n = 171, so its key is 103720 + 4 × 170 = 104400. The method
            // keeps no copy of the texts between calls. Each call creates a fresh array and asks
            // every converter again, so nothing built by an earlier call is reused here.
            SingleFileTableNames[Singletons.StringResolver.GetInt(104400)] = Singletons.InstanceHolder0632.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104404)] = Singletons.ScriptSource29.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104408)] = Singletons.SingletonHolder091.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104412)] = Singletons.InstanceHolder23.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104416)] = Singletons.Gantry.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104420)] = Singletons.Canvas.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104424)] = Singletons.ScriptSource30.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104428)] = Singletons.InstanceHolder1012.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104432)] = Singletons.Prism.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104436)] = Singletons.Rudder.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104440)] = Singletons.InstanceHolder0292.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104444)] = Singletons.InstanceHolder056.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104448)] = Singletons.InstanceHolder110.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104452)] = Singletons.SingletonHolder144.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104456)] = Singletons.SingletonHolder092.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104460)] = Singletons.Transom.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104464)] = Singletons.Shackle.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104468)] = Singletons.InstanceHolder1072.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104472)] = Singletons.InstanceHolder135.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104476)] = Singletons.InstanceHolder1342.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104480)] = Singletons.InstanceHolder027.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104484)] = Singletons.InstanceHolder0972.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104488)] = Singletons.ScriptSource31.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104492)] = Singletons.Backbuffer.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104496)] = Singletons.InstanceHolder130.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104500)] = Singletons.Vault.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104504)] = Singletons.InstanceHolder0332.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104508)] = Singletons.SingletonHolder090.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104512)] = Singletons.InstanceHolder0582.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104516)] = Singletons.InstanceHolder1092.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104520)] = Singletons.ScriptSource32.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104524)] = Singletons.InstanceHolder0952.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104528)] = Singletons.SingletonHolder017.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104532)] = Singletons.InstanceHolder1142.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104536)] = Singletons.Fathom.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104540)] = Singletons.Zone.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104544)] = Singletons.SingletonHolder079.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104548)] = Singletons.InstanceHolder0622.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104552)] = Singletons.Yardarm.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104556)] = Singletons.SingletonHolder003.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104560)] = Singletons.Gateway.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104564)] = Singletons.Eyelet.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104568)] = Singletons.SingletonHolder062.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104572)] = Singletons.InstanceHolder0112.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104576)] = Singletons.ScriptSource33.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104580)] = Singletons.InstanceHolder13.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104584)] = Singletons.InstanceHolder1212.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104588)] = Singletons.InstanceHolder36.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104592)] = Singletons.SingletonHolder147.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104596)] = Singletons.InstanceHolder061.ToText(InstallData);
            // This is assignment n = 221, with key 104600. A key that breaks the step of 4, for
            // example one that is skipped or written twice, still compiles. Such a mistake only
            // shows up at run time, as a slot that is out of range or that overwrites another.
            SingleFileTableNames[Singletons.StringResolver.GetInt(104600)] = Singletons.Tenon.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104604)] = Singletons.SingletonHolder035.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104608)] = Singletons.ScriptSource34.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104612)] = Singletons.SingletonHolder130.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104616)] = Singletons.InstanceHolder033.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104620)] = Singletons.ScriptSource35.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104624)] = Singletons.InstanceHolder0222.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104628)] = Singletons.Jetty.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104632)] = Singletons.ScriptSource36.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104636)] = Singletons.SingletonHolder095.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104640)] = Singletons.Knot.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104644)] = Singletons.InstanceHolder141.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104648)] = Singletons.InstanceHolder078.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104652)] = Singletons.InstanceHolder1432.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104656)] = Singletons.SingletonHolder088.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104660)] = Singletons.SingletonHolder085.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104664)] = Singletons.Sconce.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104668)] = Singletons.InstanceHolder18.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104672)] = Singletons.InstanceHolder0302.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104676)] = Singletons.SingletonHolder089.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104680)] = Singletons.InstanceHolder058.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104684)] = Singletons.InstanceHolder1312.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104688)] = Singletons.InstanceHolder020.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104692)] = Singletons.InstanceHolder087.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104696)] = Singletons.SingletonHolder058.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104700)] = Singletons.InstanceHolder0852.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104704)] = Singletons.InstanceHolder49.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104708)] = Singletons.ScriptSource37.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104712)] = Singletons.InstanceHolder0392.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104716)] = Singletons.ScriptSource38.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104720)] = Singletons.Scheduler.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104724)] = Singletons.ScriptSource39.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104728)] = Singletons.InstanceHolder023.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104732)] = Singletons.InstanceHolder119.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104736)] = Singletons.SingletonHolder102.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104740)] = Singletons.InstanceHolder040.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104744)] = Singletons.InstanceHolder0782.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104748)] = Singletons.Awning.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104752)] = Singletons.InstanceHolder007.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104756)] = Singletons.SingletonHolder042.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104760)] = Singletons.Pylon.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104764)] = Singletons.Orbit.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104768)] = Singletons.ScriptSource40.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104772)] = Singletons.SingletonHolder044.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104776)] = Singletons.SingletonHolder098.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104780)] = Singletons.Funnel.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104784)] = Singletons.ScriptSource41.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104788)] = Singletons.Axle.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104792)] = Singletons.SingletonHolder135.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104796)] = Singletons.Jigsaw.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104800)] = Singletons.InstanceHolder120.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104804)] = Singletons.InstanceHolder100.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104808)] = Singletons.InstanceHolder0592.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104812)] = Singletons.Heuristic.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104816)] = Singletons.InstanceHolder31.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104820)] = Singletons.ScriptSource42.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104824)] = Singletons.InstanceHolder17.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104828)] = Singletons.InstanceHolder0822.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104832)] = Singletons.InstanceHolder127.ToText(InstallData);
            SingleFileTableNames[Singletons.StringResolver.GetInt(104836)] = Singletons.InstanceHolder035.ToText(InstallData);
            // This is the last fragment: n = 281, so its key is 103720 + 4 × 280 = 104840. The
            // keys used in the version check below, 104844, 104848 and 104852, continue the same
            // step of 4.
            SingleFileTableNames[Singletons.StringResolver.GetInt(104840)] = Singletons.SingletonHolder038.ToText(InstallData);
            // From here on only the joined string is used, and the array is never read again. Any
            // slot that no assignment above filled can affect the script only through how
            // JoinArray treats it.
            string SQLStrings = Singletons.ScriptJoiner.JoinArray(SingleFileTableNames);
            // s1 is the joined fragments combined with the caller's SqlStr, and it is used twice:
            // inside the executed script, and on its own for the integer read below. SqlStr is not
            // inspected here before it is passed on. EditionName plays no part in building or
            // running the script; it is used only in the read after execution.
            string s1 = Singletons.ScriptCombiner.Combine(SQLStrings, SqlStr);

            // The class member InstallDataScript is passed to Combine first, with s1 second, and
            // the combined text is executed in a single call. Execution happens before the
            // comparison below, so that comparison never stops the script from running. Any
            // exception from the executor leaves the method without returning a bool, because
            // nothing here catches it.
            Singletons.ScriptExecutor.Execute(Singletons.ScriptCombiner.Combine(InstallDataScript, s1));

            //检查数据库版本        
            if (Singletons.VersionComparer.ReadInt(Singletons.ScriptTextConverter.ToText(s1), EditionName) <= Singletons.StringResolver.GetInt(104844))
            {
                // This branch is taken when the integer VersionComparer.ReadInt gets from s1's
                // converted text and EditionName is at most the resolved limit for key 104844; an
                // equal value also lands here. For example, a read value of 5 against a limit of 5
                // returns GetInt(104848) != 0, so any non-zero resolved value gives true. The read
                // looks at s1 only, not at InstallDataScript.
                return Singletons.StringResolver.GetInt(104848) != 0;
            }
            // This branch is taken when the read integer is above the limit, for example 6 against
            // a limit of 5. The result is then the resolved value for key 104852 compared with
            // zero. Both branches derive their bool from resolver values rather than literals, so
            // which outcome each branch reports depends on those two integers. Neither branch
            // undoes the script that has already run.
            return Singletons.StringResolver.GetInt(104852) != 0;
        }
    }
}
