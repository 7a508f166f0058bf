/*
 * Initializes version information for an edition by handing the edition name to a newly created
 * Dorronia_13_1 and returning its boolean result.
 */
using System;
using System.IO.Ports;
using System.Net.Sockets;
using WTLDALHelper;
using System.Xml.Serialization;
using ClassLibraryMD;
using DBUtility;

namespace WELRENIX
{
    internal partial class EditionInstaller : BasePhoneInterface
    {
        /// <summary>
        /// 初始化版本信息
        /// </summary>
        public override bool Initial_Belrator_UserLimitNew(String EditionName)
        {
            // A new instance is created on every call, and the installer does not keep it.
            Dorronia_13_1 HHPJ_13_1_YXGL = new Dorronia_13_1();
            return HHPJ_13_1_YXGL.Initial_Belrator_UserLimitNew(null, EditionName);
        }
    }
}
