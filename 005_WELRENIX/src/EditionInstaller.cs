/*
 * Overrides four installer hooks of BasePhoneInterface, each of which reports success or failure
 * as a bool. IsExistDefETypeID and Belrator_PriceType work the same way: they fill a StringBuilder
 * from numbered text resources, pass its text and EditionName to InstanceHolder0042.ReadInt, and
 * compare the returned integer against numbered constants. SetVerSionBase only reads a constant,
 * and Initial_SQLTableInstallData hands all its work to InstanceHolder066.InitialTable.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Text;
using ClassLibraryMD;
using System.Runtime.CompilerServices;
using DBUtility;
using System.Xml.Serialization;
using System.Xml.Schema;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Singletons;

namespace WELRENIX
{
    internal partial class EditionInstaller : BasePhoneInterface
    {
        public EditionInstaller()
        {
        }

        /// <summary>
        /// The result depends only on IntConstants, never on instance state, so every call returns
        /// the same value.
        /// </summary>
        public override bool SetVerSionBase()
        {
            if (IntConstants.GetInt(122064) != 0)
            {
                return true;
            }

            return false;
        }

        public override bool IsExistDefETypeID(string EditionName)
        {
            StringBuilder stringBuilder = Drawer.CreateBuilder();
            // The default result is set before the try, so it is what gets returned if the check
            // below is never reached or it throws.
            bool flag = IntConstants.GetInt(122068) != 0;
            try
            {
                StringBuilder stringBuilder2 = InstanceHolder1272.FillTemplate(stringBuilder, StringResources.GetText(3219075), ArrayFactory.CreateSeparators(IntConstants.GetInt(122072)));
                // The flag changes only when ReadInt returns more than the threshold; a value
                // equal to it keeps the default.
                if (InstanceHolder0042.ReadInt(InstanceHolder0082.ToText(stringBuilder), EditionName) > IntConstants.GetInt(122076))
                {
                    flag = IntConstants.GetInt(122080) != 0;
                }
            }
            catch (Exception)
            {
            }
            return flag;
        }

        public override bool Belrator_PriceType(string EditionName)
        {
            Install install = InstanceHolder138.CreateInstall();
            // Each early return below gives back this default, so the final value at the end is
            // reached only if all three reads pass their thresholds.
            bool flag = IntConstants.GetInt(122084) != 0;
            StringBuilder varReportHandle = Drawer.CreateBuilder();
            StringBuilder stringBuilder = InstanceHolder1222.FillTemplateAlt(varReportHandle, StringResources.GetText(3216866));
            StringBuilder stringBuilder2 = InstanceHolder1222.FillTemplateAlt(varReportHandle, StringResources.GetText(3216937));
            StringBuilder stringBuilder3 = InstanceHolder1222.FillTemplateAlt(varReportHandle, StringResources.GetText(3217175));
            StringBuilder stringBuilder4 = InstanceHolder1222.FillTemplateAlt(varReportHandle, StringResources.GetText(3217377));
            StringBuilder stringBuilder5 = InstanceHolder1222.FillTemplateAlt(varReportHandle, StringResources.GetText(3217519));
            StringBuilder stringBuilder6 = InstanceHolder1222.FillTemplateAlt(varReportHandle, StringResources.GetText(3221107));
            StringBuilder stringBuilder7 = InstanceHolder1222.FillTemplateAlt(varReportHandle, StringResources.GetText(3218247));
            StringBuilder stringBuilder8 = InstanceHolder1222.FillTemplateAlt(varReportHandle, StringResources.GetText(3221587));
            // First of three gates, each checked in turn; a result below its threshold stops the
            // method here.
            if (InstanceHolder0042.ReadInt(InstanceHolder0082.ToText(varReportHandle), EditionName) < IntConstants.GetInt(122088))
            {
                return flag;
            }
            Mosaic.WriteLine(varReportHandle, IntConstants.GetInt(122092));
            StringBuilder stringBuilder9 = InstanceHolder1222.FillTemplateAlt(varReportHandle, StringResources.GetText(3188535));
            if (InstanceHolder0042.ReadInt(InstanceHolder0082.ToText(varReportHandle), EditionName) < IntConstants.GetInt(122096))
            {
                return flag;
            }
            // A new builder is started, so the third batch of templates is filled into a fresh
            // builder rather than the one read by the first two checks.
            varReportHandle = Drawer.CreateBuilder();
            StringBuilder stringBuilder10 = InstanceHolder1222.FillTemplateAlt(varReportHandle, StringResources.GetText(3218458));
            StringBuilder stringBuilder11 = InstanceHolder1222.FillTemplateAlt(varReportHandle, StringResources.GetText(3218608));
            StringBuilder stringBuilder12 = InstanceHolder1222.FillTemplateAlt(varReportHandle, StringResources.GetText(3218916));
            StringBuilder stringBuilder13 = InstanceHolder1222.FillTemplateAlt(varReportHandle, StringResources.GetText(3189626));
            StringBuilder stringBuilder14 = InstanceHolder1222.FillTemplateAlt(varReportHandle, StringResources.GetText(3189721));
            if (InstanceHolder0042.ReadInt(InstanceHolder0082.ToText(varReportHandle), EditionName) < IntConstants.GetInt(122100))
            {
                return flag;
            }
            return IntConstants.GetInt(122104) != 0;
        }

        public override bool Initial_SQLTableInstallData(string EditionName)
        {
            // The result is whatever InitialTable returns; this instance is passed in along with
            // an empty string, a null and the edition name.
            return InstanceHolder066.InitialTable(this, "", null, EditionName);
        }
    }
}
