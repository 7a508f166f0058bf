/*
 * Builds one combined script from a single install-data object and runs it, inside the partial
 * class ERPV3IITop_99_0. A null install-data argument is first replaced from a factory. Then 289
 * ToText calls each turn that one object into text, and each text goes into a slot of a string
 * array. The array is joined, the caller's SqlStr is combined with the joined text, and
 * ScriptExecutor.Execute runs the result. Only after execution does the method read a number from
 * the combined text and the edition name, comparing it with a resolved threshold to pick its
 * Boolean return value.
 */
using System;
using Maticsoft.DBUtility;
using Singletons;

namespace WELRENIX
{
    internal partial class ERPV3IITop_99_0 : BasePhoneInterface
    {
        #region Sync SQL Tables And Insert Data
        /// <summary>
        /// Returns a Boolean chosen after the script has already been handed to
        /// ScriptExecutor.Execute, so the result says nothing about whether execution happened.
        /// InstallData feeds every generated piece, SqlStr is passed as the second argument to
        /// ScriptCombiner.Combine, and EditionName is used only in the final version read. No try
        /// or catch appears here, so an exception from any ToText call, the joiner, the combiner or
        /// the executor reaches the caller. An exception from a ToText call is raised before
        /// anything is executed.
        /// </summary>
        public Boolean Initial_SQLTableInstallData(String SqlStr, WELRENIX.Initial_SQLTableInstallData InstallData, String EditionName)
        {
            // Without this step a null InstallData would reach every ToText call below; here it is
            // swapped for whatever InstallDataFactory.Create returns, so callers may pass null.
            if (InstallData == null)
            {
                // Assigning to the parameter affects only this call, because it is not passed by
                // ref; a caller that passed null still holds null afterwards and never sees the
                // created object.
                InstallData = InstallDataFactory.Create();
            }

            // Keeps the value set here for the whole method and is passed as the first argument of
            // the outer Combine call at the Execute step, ahead of the generated and caller text.
            String InstallDataScript = "";
            // The array size comes from StringResolver.GetInt, not from a count of the assignments
            // below; its argument, 32676, sits four below the first slot argument. Every resolved
            // slot index must fall inside this size, or that assignment throws
            // IndexOutOfRangeException before any script runs. Adding a source line therefore
            // means checking the size as well as the new index.
            String[] arratStrScript = StringArrayFactory.CreateArray(StringResolver.GetInt(32676));
            // Each line asks StringResolver.GetInt for a slot index and stores there the text one
            // source builds from the same InstallData. The arguments climb by four, one per line,
            // from 32680 here to 33832 on the last line. The slot a text lands in is set only by
            // that argument, not by the line's position. If two arguments resolved to the same
            // index, the later line would overwrite the earlier text.
            arratStrScript[StringResolver.GetInt(32680)] = InstanceHolder1182.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32684)] = Truss.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32688)] = InstanceHolder0652.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32692)] = InstanceHolder0052.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32696)] = Idol.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32700)] = SingletonHolder066.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32704)] = InstanceHolder0442.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32708)] = InstanceHolder055.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32712)] = InstanceHolder003.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32716)] = InstanceHolder12.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32720)] = InstanceHolder15.ToText(InstallData);
            // TableScript sources are interleaved with the others rather than grouped; their
            // numbers rise in source order from 01 here to 43 near the end, and each gets its slot
            // the same way as every other line.
            arratStrScript[StringResolver.GetInt(32724)] = TableScript01.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32728)] = SingletonHolder063.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32732)] = InstanceHolder072.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32736)] = InstanceHolder0482.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32740)] = Kettle.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32744)] = Opal.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32748)] = TableScript02.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32752)] = Dormer.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32756)] = InstanceHolder129.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32760)] = Lathe.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32764)] = InstanceHolder1202.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32768)] = TableScript03.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32772)] = SingletonHolder109.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32776)] = InstanceHolder067.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32780)] = SingletonHolder018.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32784)] = TableScript04.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32788)] = InstanceHolder0562.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32792)] = InstanceHolder047.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32796)] = TableScript05.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32800)] = InstanceHolder20.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32804)] = Gasket.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32808)] = InstanceHolder0092.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32812)] = InstanceHolder126.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32816)] = InstanceHolder112.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32820)] = Inventory.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32824)] = TableScript06.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32828)] = InstanceHolder1302.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32832)] = InstanceHolder0702.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32836)] = InstanceHolder068.ToText(InstallData);
            // Moving a line changes only when its ToText runs relative to the others; its slot
            // stays tied to its GetInt argument. Reordering therefore leaves the joined layout as
            // it was, unless one ToText call changes state that another one reads.
            arratStrScript[StringResolver.GetInt(32840)] = SingletonHolder132.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32844)] = InstanceHolder38.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32848)] = SingletonHolder011.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32852)] = Barrel.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32856)] = InstanceHolder028.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32860)] = InstanceHolder104.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32864)] = Dowel.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32868)] = InstanceHolder19.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32872)] = InstanceHolder0242.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32876)] = TableScript07.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32880)] = InstanceHolder073.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32884)] = TableScript08.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32888)] = Thimble.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32892)] = Ledger.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32896)] = Quiver.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32900)] = Zinc.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32904)] = Davit.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32908)] = SingletonHolder139.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32912)] = InstanceHolder33.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32916)] = InstanceHolder22.ToText(InstallData);
            // Deleting a line leaves its slot holding whatever StringArrayFactory.CreateArray put
            // there, and JoinArray still receives that slot.
            arratStrScript[StringResolver.GetInt(32920)] = TableScript09.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32924)] = InstanceHolder0162.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32928)] = SingletonHolder051.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32932)] = Plinth.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32936)] = TableScript10.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32940)] = TableScript11.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32944)] = Vise.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32948)] = InstanceHolder0422.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32952)] = InstanceHolder097.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32956)] = SingletonHolder056.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32960)] = SingletonHolder101.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32964)] = TableScript12.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32968)] = SingletonHolder036.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32972)] = SingletonHolder072.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32976)] = TableScript13.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32980)] = InstanceHolder004.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32984)] = InstanceHolder069.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32988)] = TableScript14.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32992)] = TableScript15.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(32996)] = InstanceHolder0832.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33000)] = SingletonHolder124.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33004)] = SingletonHolder068.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33008)] = InstanceHolder0502.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33012)] = SingletonHolder123.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33016)] = Keystone.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33020)] = InstanceHolder1452.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33024)] = SingletonHolder049.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33028)] = InstanceHolder0512.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33032)] = TableScript16.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33036)] = Anvil.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33040)] = InstanceHolder134.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33044)] = TableScript17.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33048)] = SingletonHolder020.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33052)] = InstanceHolder128.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33056)] = TableScript18.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33060)] = InstanceHolder0742.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33064)] = InstanceHolder0912.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33068)] = SingletonHolder137.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33072)] = InstanceHolder0262.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33076)] = InstanceHolder1162.ToText(InstallData);
            // Every call on these lines passes the one InstallData variable set up above, so all
            // pieces are built from the same install-data object.
            arratStrScript[StringResolver.GetInt(33080)] = Yoke.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33084)] = TableScript19.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33088)] = SingletonHolder021.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33092)] = SingletonHolder134.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33096)] = InstanceHolder102.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33100)] = TableScript20.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33104)] = InstanceHolder1152.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33108)] = InstanceHolder082.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33112)] = InstanceHolder010.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33116)] = InstanceHolder012.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33120)] = SingletonHolder094.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33124)] = Hinge.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33128)] = Anchor.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33132)] = SingletonHolder023.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33136)] = InstanceHolder1042.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33140)] = TableScript21.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33144)] = SingletonHolder141.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33148)] = TableScript22.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33152)] = InstanceHolder1292.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33156)] = Ferrule.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33160)] = TableScript23.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33164)] = SingletonHolder064.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33168)] = InstanceHolder41.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33172)] = InstanceHolder039.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33176)] = InstanceHolder08.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33180)] = Sextant.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33184)] = InstanceHolder0612.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33188)] = Tinder.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33192)] = InstanceHolder0812.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33196)] = SingletonHolder142.ToText(InstallData);
            // Worked example: this line's argument 33200 is (33200 − 32680) / 4 = 130 steps past
            // the first argument, matching its place as the 131st assignment counted from the
            // first slot line.
            arratStrScript[StringResolver.GetInt(33200)] = InstanceHolder045.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33204)] = SingletonHolder034.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33208)] = InstanceHolder0152.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33212)] = Mallet.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33216)] = SingletonHolder015.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33220)] = InstanceHolder043.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33224)] = TableScript24.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33228)] = InstanceHolder05.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33232)] = InstanceHolder016.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33236)] = InstanceHolder147.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33240)] = Corbel.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33244)] = InstanceHolder14.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33248)] = InstanceHolder0542.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33252)] = TableScript25.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33256)] = InstanceHolder015.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33260)] = InstanceHolder080.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33264)] = TableScript26.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33268)] = InstanceHolder0692.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33272)] = SingletonHolder048.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33276)] = TableScript27.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33280)] = InstanceHolder036.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33284)] = InstanceHolder03.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33288)] = SingletonHolder081.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33292)] = Ibex.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33296)] = InstanceHolder07.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33300)] = InstanceHolder32.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33304)] = InstanceHolder095.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33308)] = Turret.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33312)] = TableScript28.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33316)] = InstanceHolder101.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33320)] = InstanceHolder0352.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33324)] = InstanceHolder070.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33328)] = SingletonHolder096.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33332)] = InstanceHolder0062.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33336)] = InstanceHolder106.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33340)] = SingletonHolder065.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33344)] = InstanceHolder0682.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33348)] = InstanceHolder02.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33352)] = InstanceHolder124.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33356)] = InstanceHolder094.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33360)] = TableScript29.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33364)] = InstanceHolder0862.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33368)] = InstanceHolder0632.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33372)] = TableScript30.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33376)] = SingletonHolder091.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33380)] = InstanceHolder23.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33384)] = Gantry.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33388)] = Canvas.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33392)] = TableScript31.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33396)] = InstanceHolder1012.ToText(InstallData);
            // The names called here mix InstanceHolder, SingletonHolder, TableScript and
            // single-word forms, but each line has the same shape. Each one must offer a ToText
            // that accepts this InstallData type and yields something assignable to a String slot.
            arratStrScript[StringResolver.GetInt(33400)] = Prism.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33404)] = Rudder.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33408)] = InstanceHolder0292.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33412)] = InstanceHolder056.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33416)] = InstanceHolder110.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33420)] = SingletonHolder144.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33424)] = SingletonHolder092.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33428)] = Transom.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33432)] = Shackle.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33436)] = InstanceHolder1072.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33440)] = InstanceHolder135.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33444)] = InstanceHolder1342.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33448)] = InstanceHolder027.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33452)] = InstanceHolder0972.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33456)] = TableScript32.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33460)] = Backbuffer.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33464)] = InstanceHolder130.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33468)] = Vault.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33472)] = InstanceHolder0332.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33476)] = SingletonHolder090.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33480)] = InstanceHolder0582.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33484)] = InstanceHolder1092.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33488)] = TableScript33.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33492)] = InstanceHolder0952.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33496)] = SingletonHolder017.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33500)] = InstanceHolder1142.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33504)] = Fathom.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33508)] = Zone.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33512)] = SingletonHolder079.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33516)] = InstanceHolder0622.ToText(InstallData);
            // No line checks the text it gets back; whatever a ToText call returns is stored
            // unchanged and left for JoinArray to handle.
            arratStrScript[StringResolver.GetInt(33520)] = Yardarm.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33524)] = SingletonHolder003.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33528)] = Gateway.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33532)] = Eyelet.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33536)] = SingletonHolder062.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33540)] = InstanceHolder0112.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33544)] = TableScript34.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33548)] = InstanceHolder13.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33552)] = InstanceHolder1212.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33556)] = InstanceHolder36.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33560)] = SingletonHolder147.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33564)] = InstanceHolder061.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33568)] = Tenon.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33572)] = SingletonHolder035.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33576)] = TableScript35.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33580)] = SingletonHolder130.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33584)] = InstanceHolder033.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33588)] = TableScript36.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33592)] = InstanceHolder0222.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33596)] = Jetty.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33600)] = TableScript37.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33604)] = SingletonHolder095.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33608)] = Knot.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33612)] = InstanceHolder098.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33616)] = InstanceHolder141.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33620)] = InstanceHolder078.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33624)] = InstanceHolder1432.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33628)] = SingletonHolder088.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33632)] = SingletonHolder085.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33636)] = Sconce.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33640)] = InstanceHolder18.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33644)] = InstanceHolder0302.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33648)] = InstanceHolder087.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33652)] = SingletonHolder058.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33656)] = InstanceHolder0852.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33660)] = InstanceHolder49.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33664)] = Yardstick.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33668)] = TableScript38.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33672)] = InstanceHolder0392.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33676)] = TableScript39.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33680)] = InstanceHolder40.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33684)] = InstanceHolder032.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33688)] = Scheduler.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33692)] = TableScript40.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33696)] = InstanceHolder023.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33700)] = InstanceHolder119.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33704)] = SingletonHolder102.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33708)] = InstanceHolder040.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33712)] = InstanceHolder0782.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33716)] = Awning.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33720)] = InstanceHolder007.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33724)] = SingletonHolder042.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33728)] = Pylon.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33732)] = Orbit.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33736)] = TableScript41.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33740)] = SingletonHolder044.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33744)] = SingletonHolder098.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33748)] = Funnel.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33752)] = SingletonHolder108.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33756)] = SingletonHolder054.ToText(InstallData);
            // All 289 calls run on every invocation; nothing in this method skips a source or
            // reuses text from an earlier invocation.
            arratStrScript[StringResolver.GetInt(33760)] = InstanceHolder086.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33764)] = InstanceHolder075.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33768)] = SingletonHolder103.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33772)] = Easel.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33776)] = TableScript42.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33780)] = Axle.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33784)] = SingletonHolder135.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33788)] = Jigsaw.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33792)] = InstanceHolder120.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33796)] = InstanceHolder100.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33800)] = InstanceHolder0592.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33804)] = Heuristic.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33808)] = InstanceHolder31.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33812)] = TableScript43.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33816)] = InstanceHolder17.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33820)] = InstanceHolder0822.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33824)] = InstanceHolder127.ToText(InstallData);
            arratStrScript[StringResolver.GetInt(33828)] = InstanceHolder035.ToText(InstallData);
            // Last slot filled: (33832 − 32680) / 4 + 1 = 289 arguments in the sequence. The next
            // value in the same step, 33836, is used as the version threshold below, not as a
            // slot.
            arratStrScript[StringResolver.GetInt(33832)] = SingletonHolder038.ToText(InstallData);

            // The join happens only after every ToText call has returned, so if one of them
            // throws, no joined text is built and nothing reaches the executor.
            String SqlStrs = ScriptJoiner.JoinArray(arratStrScript);

            // The caller's SqlStr goes in as the second argument, after the generated text.
            // SqlStrs now holds both, and this same value is what both the Execute step and the
            // version read below use.
            SqlStrs = ScriptCombiner.Combine(SqlStrs, SqlStr);

            // The outer Combine puts InstallDataScript first and SqlStrs second, and its result
            // goes straight to ScriptExecutor.Execute without being kept. Because this runs before
            // the comparison, the script has been handed over whichever Boolean the method later
            // returns.
            ScriptExecutor.Execute(ScriptCombiner.Combine(InstallDataScript, SqlStrs));

            // The read uses ScriptTextConverter.ToText of the combined SqlStrs, caller's SqlStr
            // included, together with EditionName, so changing SqlStr can change which branch is
            // taken. The test is less-than-or-equal: a read value exactly equal to the threshold
            // from GetInt(33836) takes this first branch.
            if (VersionComparer.ReadInt(ScriptTextConverter.ToText(SqlStrs), EditionName)
                <= StringResolver.GetInt(33836))
            {
                // Turns a resolved integer into a Boolean by testing it against zero; which
                // Boolean each branch returns depends only on what StringResolver.GetInt yields
                // for 33840 here and 33844 below.
                return (StringResolver.GetInt(33840) != 0);
            }
            else
            {
                // Taken when the read value is strictly greater than the threshold. The text was
                // executed in both branches, so this result reflects only the outcome of the
                // version comparison.
                return (StringResolver.GetInt(33844) != 0);
            }
        }
        #endregion
    }
}
