/*
 * Decides whether an edition name is allowed for a given service key by checking it against one of
 * three fixed string lists. The static constructor builds the three arrays once, before first use,
 * and fills each slot from a runtime lookup: lengths and indexes come from IntConstants and the
 * texts from StringResources. GetEditionnamebool picks one list by an exact match on the service
 * key and tests membership. Any other key gives false.
 */
namespace WELRENIX
{
    using System;
    using System.Data.SqlClient;
    using System.Linq;
    using Singletons;

    public class Belrator_EditionName
    {
        /// <summary>
        /// List consulted only when the service key is "ERPClient"; it is set once by the static
        /// constructor and only read afterwards.
        /// </summary>
        private static string[] HH;
        /// <summary>
        /// List consulted only when the service key is "POS_ECR_NEW".
        /// </summary>
        private static string[] CGM;
        /// <summary>
        /// List consulted only when the service key is "ERP_POS_NEW".
        /// </summary>
        private static string[] ERP;

        /// <summary>
        /// Each array's length and slot indexes are looked up at run time, so an index that is not
        /// below its array's length throws. Inside a static constructor that surfaces as a
        /// TypeInitializationException, and every later use of this class fails.
        /// </summary>
        static Belrator_EditionName()
        {
            // Eight slots of HH are assigned.
            string[] textArray1 = StringArrayFactory.CreateArray(IntConstants.GetInt(13060));
            textArray1[IntConstants.GetInt(13064)] = StringResources.GetText(1711672);
            textArray1[IntConstants.GetInt(13068)] = StringResources.GetText(1711697);
            textArray1[IntConstants.GetInt(13072)] = StringResources.GetText(1711722);
            textArray1[IntConstants.GetInt(13076)] = StringResources.GetText(1711747);
            textArray1[IntConstants.GetInt(13080)] = StringResources.GetText(1711772);
            textArray1[IntConstants.GetInt(13084)] = StringResources.GetText(1711797);
            textArray1[IntConstants.GetInt(13088)] = StringResources.GetText(1711816);
            textArray1[IntConstants.GetInt(13092)] = StringResources.GetText(1711835);
            HH = textArray1;
            // Eighteen slots of CGM are assigned.
            string[] textArray2 = StringArrayFactory.CreateArray(IntConstants.GetInt(13096));
            textArray2[IntConstants.GetInt(13100)] = StringResources.GetText(1711854);
            textArray2[IntConstants.GetInt(13104)] = StringResources.GetText(1711873);
            textArray2[IntConstants.GetInt(13108)] = StringResources.GetText(1711892);
            textArray2[IntConstants.GetInt(13112)] = StringResources.GetText(1711911);
            textArray2[IntConstants.GetInt(13116)] = StringResources.GetText(1711930);
            textArray2[IntConstants.GetInt(13120)] = StringResources.GetText(1711949);
            textArray2[IntConstants.GetInt(13124)] = StringResources.GetText(1711968);
            textArray2[IntConstants.GetInt(13128)] = StringResources.GetText(1711987);
            textArray2[IntConstants.GetInt(13132)] = StringResources.GetText(1712006);
            textArray2[IntConstants.GetInt(13136)] = StringResources.GetText(1712025);
            textArray2[IntConstants.GetInt(13140)] = StringResources.GetText(1712044);
            textArray2[IntConstants.GetInt(13144)] = StringResources.GetText(1712063);
            textArray2[IntConstants.GetInt(13148)] = StringResources.GetText(1712082);
            textArray2[IntConstants.GetInt(13152)] = StringResources.GetText(1712101);
            textArray2[IntConstants.GetInt(13156)] = StringResources.GetText(1712120);
            textArray2[IntConstants.GetInt(13160)] = StringResources.GetText(1712139);
            textArray2[IntConstants.GetInt(13164)] = StringResources.GetText(1712158);
            textArray2[IntConstants.GetInt(13168)] = StringResources.GetText(1712177);
            CGM = textArray2;
            // Eighteen slots of ERP are assigned.
            string[] textArray3 = StringArrayFactory.CreateArray(IntConstants.GetInt(13172));
            textArray3[IntConstants.GetInt(13176)] = StringResources.GetText(1712196);
            textArray3[IntConstants.GetInt(13180)] = StringResources.GetText(1712227);
            textArray3[IntConstants.GetInt(13184)] = StringResources.GetText(1712258);
            textArray3[IntConstants.GetInt(13188)] = StringResources.GetText(1712289);
            textArray3[IntConstants.GetInt(13192)] = StringResources.GetText(1712320);
            textArray3[IntConstants.GetInt(13196)] = StringResources.GetText(1712351);
            textArray3[IntConstants.GetInt(13200)] = StringResources.GetText(1712382);
            textArray3[IntConstants.GetInt(13204)] = StringResources.GetText(1712401);
            textArray3[IntConstants.GetInt(13208)] = StringResources.GetText(1712420);
            textArray3[IntConstants.GetInt(13212)] = StringResources.GetText(1712439);
            textArray3[IntConstants.GetInt(13216)] = StringResources.GetText(1712458);
            textArray3[IntConstants.GetInt(13220)] = StringResources.GetText(1712477);
            textArray3[IntConstants.GetInt(13224)] = StringResources.GetText(1712496);
            textArray3[IntConstants.GetInt(13228)] = StringResources.GetText(1712523);
            textArray3[IntConstants.GetInt(13232)] = StringResources.GetText(1712550);
            textArray3[IntConstants.GetInt(13236)] = StringResources.GetText(1712577);
            textArray3[IntConstants.GetInt(13240)] = StringResources.GetText(1712604);
            textArray3[IntConstants.GetInt(13244)] = StringResources.GetText(1712631);
            ERP = textArray3;
        }

        public Belrator_EditionName()
        {
        }

        /// <summary>
        /// Ser is compared with ordinal, case-sensitive Equals, so a null Ser throws a
        /// NullReferenceException. For example, Ser "ERPClient" checks only HH, even when the name
        /// appears in CGM, while Ser "erpclient" matches no branch and returns false.
        /// </summary>
        public static bool GetEditionnamebool(string Ser, string Editionname)
        {
            bool flag = false;
            // The "ERPClient" case sits in the else branch, so each key reaches exactly one list.
            if (!Ser.Equals("ERPClient"))
            {
                if (Ser.Equals("POS_ECR_NEW"))
                {
                    // Contains does a linear scan with the default string equality, so the edition
                    // name must match an entry exactly, including case.
                    if (CGM.Contains<string>(Editionname))
                    {
                        flag = true;
                    }
                }
                else if (Ser.Equals("ERP_POS_NEW") && ERP.Contains<string>(Editionname))
                {
                    flag = true;
                }
            }
            else if (HH.Contains<string>(Editionname))
            {
                flag = true;
            }
            // Stays false when the key is unknown or the name is absent from the chosen list.
            return flag;
        }
    }
}
