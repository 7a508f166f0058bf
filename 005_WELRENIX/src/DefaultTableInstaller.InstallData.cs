/*
 * Builds one block of text from many install-data renderers, runs it with another script and a
 * caller-supplied SQL string, and turns a number read back from that text into a true or false
 * answer. Initial_SQLTableInstallData takes the install data, or a factory object when none is
 * given, and passes it to each renderer in the parts table. Each rendered string goes into an
 * array slot chosen by a resolved integer. The slots are joined, SqlStr is combined onto the
 * joined text, and InstallDataScript is combined with that before the executor runs it. The answer
 * comes from comparing a number read from the combined text, with EditionName, against a resolved
 * threshold.
 */
using System;
using AuthorizationClass;
using ThirdPartyPaymentInterface.App;
using YjClass.soap;
using YjClass;
using Newtonsoft.Json;
using Singletons;

namespace WELRENIX
{
    partial class DefaultTableInstaller : EditionChecker
    {
        /// <summary>
        /// Sql数据库初始化数据
        /// </summary>
        /// <returns></returns>
        public bool Initial_SQLTableInstallData(string SqlStr, Initial_SQLTableInstallData InstallData, string EditionName)
        {
            // A null argument is replaced rather than rejected, so the renderers below receive
            // whatever the factory creates instead of null. Callers can pass null to use that
            // object.
            if (InstallData == null)
                InstallData = Singletons.InstallDataFactory.Create();

            // Each entry is a ToText method that renders text from the install data, and the loop
            // calls them once each, in this table's order. An entry's place here is only its loop
            // index i. The resolved slot below decides where its text lands in the joined output,
            // so moving an entry here changes which slot key it uses and can change the output
            // order.
            Func<Initial_SQLTableInstallData, string>[] parts = new Func<Initial_SQLTableInstallData, string>[]
            {
                InstanceHolder1182.ToText, Truss.ToText, InstanceHolder0652.ToText, InstanceHolder0052.ToText,
                Idol.ToText, SingletonHolder066.ToText, InstanceHolder0442.ToText, InstanceHolder055.ToText,
                InstanceHolder003.ToText, InstanceHolder12.ToText, InstanceHolder15.ToText, InstallPart01.ToText,
                SingletonHolder063.ToText, InstanceHolder072.ToText, InstanceHolder0482.ToText, Kettle.ToText,
                Opal.ToText, InstallPart02.ToText, Dormer.ToText, InstanceHolder129.ToText,
                Lathe.ToText, InstanceHolder1202.ToText, InstallPart03.ToText, SingletonHolder109.ToText,
                InstanceHolder067.ToText, SingletonHolder018.ToText, InstallPart04.ToText, InstanceHolder0562.ToText,
                InstanceHolder047.ToText, InstallPart05.ToText, InstanceHolder20.ToText, Gasket.ToText,
                InstanceHolder1162.ToText, InstanceHolder0092.ToText, InstanceHolder126.ToText, InstanceHolder112.ToText,
                Inventory.ToText, InstallPart06.ToText, InstanceHolder1302.ToText, InstanceHolder0702.ToText,
                InstanceHolder068.ToText, SingletonHolder132.ToText, InstanceHolder38.ToText, SingletonHolder011.ToText,
                Barrel.ToText, InstanceHolder028.ToText, InstanceHolder104.ToText, Dowel.ToText,
                InstanceHolder19.ToText, InstanceHolder0242.ToText, InstallPart07.ToText, InstanceHolder073.ToText,
                InstallPart08.ToText, Thimble.ToText, Ledger.ToText, Quiver.ToText,
                Zinc.ToText, Davit.ToText, SingletonHolder139.ToText, Outbox.ToText,
                InstanceHolder33.ToText, InstanceHolder22.ToText, InstallPart09.ToText, InstanceHolder0162.ToText,
                SingletonHolder051.ToText, Plinth.ToText, InstallPart10.ToText, InstallPart11.ToText,
                Vise.ToText, InstanceHolder0422.ToText, InstanceHolder097.ToText, SingletonHolder056.ToText,
                SingletonHolder101.ToText, InstallPart12.ToText, SingletonHolder072.ToText, InstallPart13.ToText,
                InstanceHolder004.ToText, InstanceHolder069.ToText, InstallPart14.ToText, InstallPart15.ToText,
                InstanceHolder0832.ToText, SingletonHolder124.ToText, Resolver.ToText, SingletonHolder068.ToText,
                InstanceHolder0502.ToText, SingletonHolder123.ToText, Keystone.ToText, InstanceHolder1452.ToText,
                SingletonHolder049.ToText, InstanceHolder0512.ToText, InstallPart16.ToText, InstallPart17.ToText,
                SingletonHolder020.ToText, InstanceHolder128.ToText, InstallPart18.ToText, InstanceHolder0742.ToText,
                InstanceHolder0912.ToText, SingletonHolder137.ToText, InstanceHolder0262.ToText, Yoke.ToText,
                InstallPart19.ToText, SingletonHolder021.ToText, SingletonHolder134.ToText, InstanceHolder102.ToText,
                InstallPart20.ToText, InstanceHolder1152.ToText, InstanceHolder082.ToText, SingletonHolder094.ToText,
                Anchor.ToText, SingletonHolder023.ToText, InstanceHolder1042.ToText, InstallPart21.ToText,
                SingletonHolder141.ToText, InstallPart22.ToText, InstanceHolder1292.ToText, Ferrule.ToText,
                InstallPart23.ToText, SingletonHolder064.ToText, InstanceHolder41.ToText, InstanceHolder039.ToText,
                InstanceHolder0732.ToText, InstanceHolder105.ToText, InstallPart24.ToText, InstanceHolder0612.ToText,
                Tinder.ToText, InstanceHolder0812.ToText, SingletonHolder142.ToText, InstanceHolder045.ToText,
                SingletonHolder034.ToText, InstanceHolder0152.ToText, Mallet.ToText, SingletonHolder015.ToText,
                InstanceHolder043.ToText, InstallPart25.ToText, InstanceHolder05.ToText, InstanceHolder016.ToText,
                InstanceHolder147.ToText, Corbel.ToText, InstanceHolder14.ToText, InstanceHolder0542.ToText,
                InstallPart26.ToText, InstanceHolder015.ToText, InstanceHolder080.ToText, InstallPart27.ToText,
                InstanceHolder0692.ToText, SingletonHolder048.ToText, InstallPart28.ToText, InstanceHolder036.ToText,
                InstanceHolder03.ToText, SingletonHolder081.ToText, Ibex.ToText, InstanceHolder07.ToText,
                InstanceHolder32.ToText, InstanceHolder095.ToText, Turret.ToText, InstallPart29.ToText,
                InstanceHolder101.ToText, InstanceHolder0352.ToText, InstanceHolder070.ToText, SingletonHolder096.ToText,
                InstanceHolder0062.ToText, InstanceHolder106.ToText, SingletonHolder065.ToText, InstanceHolder0682.ToText,
                InstanceHolder02.ToText, InstanceHolder124.ToText, InstanceHolder094.ToText, InstallPart30.ToText,
                InstanceHolder0862.ToText, InstanceHolder0632.ToText, InstallPart31.ToText, SingletonHolder091.ToText,
                InstanceHolder23.ToText, InstanceHolder143.ToText, SingletonHolder043.ToText, Gantry.ToText,
                Canvas.ToText, InstallPart32.ToText, InstanceHolder1012.ToText, Prism.ToText,
                Rudder.ToText, InstanceHolder0292.ToText, InstanceHolder056.ToText, InstanceHolder110.ToText,
                SingletonHolder144.ToText, SingletonHolder092.ToText, Transom.ToText, Shackle.ToText,
                InstanceHolder1072.ToText, InstanceHolder135.ToText, InstanceHolder1342.ToText, InstanceHolder027.ToText,
                InstanceHolder0972.ToText, InstallPart33.ToText, Backbuffer.ToText, InstanceHolder130.ToText,
                Vault.ToText, InstanceHolder0332.ToText, SingletonHolder090.ToText, InstanceHolder0582.ToText,
                InstanceHolder1092.ToText, InstallPart34.ToText, InstanceHolder0952.ToText, SingletonHolder017.ToText,
                InstanceHolder1142.ToText, Fathom.ToText, Zone.ToText, SingletonHolder079.ToText,
                InstanceHolder0622.ToText, Yardarm.ToText, SingletonHolder003.ToText, Gateway.ToText,
                Eyelet.ToText, SingletonHolder062.ToText, InstanceHolder0112.ToText, InstallPart35.ToText,
                InstanceHolder061.ToText, Tenon.ToText, SingletonHolder035.ToText, InstallPart36.ToText,
                InstanceHolder033.ToText, InstallPart37.ToText, InstanceHolder0222.ToText, InstanceHolder141.ToText,
                InstanceHolder078.ToText, InstanceHolder1432.ToText, SingletonHolder088.ToText, SingletonHolder085.ToText,
                Sconce.ToText, InstanceHolder18.ToText, InstanceHolder0302.ToText, Yardstick.ToText,
                InstallPart38.ToText, InstanceHolder0392.ToText, InstallPart39.ToText, InstanceHolder032.ToText,
                InstanceHolder36.ToText, SingletonHolder147.ToText, Scheduler.ToText, InstanceHolder023.ToText,
                InstanceHolder119.ToText, SingletonHolder102.ToText, InstanceHolder040.ToText, InstanceHolder0782.ToText,
                Awning.ToText, InstanceHolder007.ToText, SingletonHolder042.ToText, Pylon.ToText,
                Orbit.ToText, InstallPart40.ToText, SingletonHolder044.ToText, SingletonHolder098.ToText,
                Funnel.ToText, Axle.ToText, SingletonHolder135.ToText, Jigsaw.ToText,
                InstanceHolder120.ToText, InstanceHolder100.ToText, InstanceHolder0592.ToText, Heuristic.ToText,
                InstanceHolder31.ToText, InstallPart41.ToText, InstanceHolder17.ToText, InstanceHolder0822.ToText,
                InstanceHolder127.ToText, InstanceHolder035.ToText, SingletonHolder038.ToText
            };

            // The array size comes from a resolved integer, not from parts.Length. It must be
            // large enough for every slot index the loop resolves, or the assignment below throws
            // IndexOutOfRangeException.
            string[] scripts = Singletons.StringArrayFactory.CreateArray(Singletons.StringResolver.GetInt(86176));
            for (int i = 0; i < parts.Length; i++)
            {
                // Slot keys step by 4 for each part: part 0 uses key 86180, part 1 uses 86184, and
                // part 2 uses 86188. If two keys resolve to the same slot, the later part's text
                // overwrites the earlier one.
                scripts[Singletons.StringResolver.GetInt(86180 + 4 * i)] = parts[i](InstallData);
            }

            // At this point the joined text holds only the rendered parts. SqlStr is combined onto
            // it next, and that combined value is what the number is later read from.
            string result = Singletons.ScriptJoiner.JoinArray(scripts);
            result = Singletons.ScriptCombiner.Combine(result, SqlStr);
            // InstallDataScript is combined with the result, as the first argument, only for the
            // call to the executor. The local result kept for the check below does not include it.
            // The script runs before the number is read, so the script runs whichever way the
            // return value turns out.
            Singletons.ScriptExecutor.Execute(Singletons.ScriptCombiner.Combine(InstallDataScript, result));
            // The combined text is passed through ToText and then read together with EditionName.
            // The integer b this produces is the only input that decides the return value.
            int b = Singletons.VersionComparer.ReadInt(Singletons.ScriptTextConverter.ToText(result), EditionName);

            // Both branches return a resolved integer tested against zero, so the bool is true
            // exactly when the chosen value is nonzero. For example, if b is at or below the
            // threshold from key 87248, the answer comes from key 87252. Any b above that
            // threshold uses key 87256 instead.
            if (b <= Singletons.StringResolver.GetInt(87248))
                return Singletons.StringResolver.GetInt(87252) != 0;
            // This line is reached only when b is greater than the threshold resolved from key
            // 87248.
            return Singletons.StringResolver.GetInt(87256) != 0;
        }
    }
}
