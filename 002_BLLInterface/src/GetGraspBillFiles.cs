/*
 * Serves bill attachments. GetBillFileList resolves a phone-interface connection from the request
 * model and returns its attachment table wrapped in a JSON result. FileWrite stores uploaded bytes
 * under the site's GraspFiles folder with a random name and returns the relative path.
 * IsBlockedFileType and the BlockedFileTypes list refuse server-executable or malformed extensions
 * before anything is written to disk. Both public operations turn failures into a value instead of
 * throwing: an empty table in the JSON result, or an empty string.
 */
using System;
using System.Data;
using System.IO;


namespace BLL.Interface
{
    /// <summary>
    /// 获取Grasp单据附件列表接口
    /// </summary>
    public partial class GetGraspBillFiles: BaseInterfaceBLL
    {
        #region 构造函数
        /// <summary>
        /// 获取Grasp单据附件列表接口
        /// </summary>
        public GetGraspBillFiles()
        {
        }
        #endregion
        /// <summary>
        /// 获取小票
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public RALMEVEL.HashObject.HashObject GetBillFileList(Model.JsonClass.GraspBillFileList model)
        {
            // The connection is resolved before the try block, so a failure in GetConnectionInfo
            // or GetPhoneInterface reaches the caller instead of producing the empty-table result
            // below.
            DBUtility.PhoneInterface.BasePhoneInterface PhoneInterFace = GetPhoneInterface(GetConnectionInfo(model));
            
            try
            {
                DataTable Dt = PhoneInterFace.GetBillFileList(model);
                return RALMEVEL.HashObject.ReturnJson.ReturnLimitDataJson(RALMEVEL.ErrCode.ErrCodeEnum.OK.GetHashCode(), RALMEVEL.ErrCode.ErrCodeEnum.OK.ToDescription(), "", "", Dt);
            }
            catch (Exception err)
            {
                // A query failure is logged with the NotFindData code and answered with an empty
                // DataTable, with the exception message passed in the result.
                RALMEVEL.Log4NetService.Log4NetService.Error(RALMEVEL.ErrCode.ErrCodeEnum.NotFindData.GetHashCode() + "-" + err.Message);
                return RALMEVEL.HashObject.ReturnJson.ReturnLimitDataJson(RALMEVEL.ErrCode.ErrCodeEnum.OK.GetHashCode(), RALMEVEL.ErrCode.ErrCodeEnum.NotFindReceipt.ToDescription(), "", err.Message, new DataTable());
            }
        }

        
        /// <summary>
        /// 文件上传
        /// </summary>
        /// <param name="data">文件流</param>
        /// <returns></returns>
        public string FileWrite(byte[] data,string filename)
        {            
            try
            {
                // The extension keeps its dot, so "scan.JPG" gives ".JPG". For a name with no dot,
                // LastIndexOf returns -1, Substring throws, and the catch returns an empty string.
                string fileType = filename.Substring(filename.LastIndexOf('.'));
                if (IsBlockedFileType(fileType))
                {
                    // An empty string is the only sign of rejection, and it is the same value
                    // returned when a write fails.
                    return "";
                }
                //生成文件的名称
                string filenewname = Guid.NewGuid().ToString("N");
                string filepath = "GraspFiles/";// 生成文件的路径

                // MapPath needs HttpContext.Current, so calling this outside a web request throws
                // and ends in the empty-string return.
                string parth = System.Web.HttpContext.Current.Server.MapPath(@"/GraspFiles"); //文件夹路径
                if (!Directory.Exists(parth))//判断文件夹是否存在
                {
                    Directory.CreateDirectory(parth);//当文件夹不存在时创建
                }
                // The GUID in "N" format is 32 hex digits without hyphens, so the stored name is
                // only that plus the original extension.
                string fileurl = parth + "/" + filenewname + fileType;
                using (FileStream stream = new FileStream(fileurl, FileMode.OpenOrCreate))
                {

                    using (BinaryWriter writer = new BinaryWriter(stream))
                    {
                        writer.Write(data, 0, data.Length);
                        writer.Close();
                    }
                    stream.Close();
                }
                // The caller gets a site-relative path such as GraspFiles/<32 hex digits>.JPG, not
                // the physical path written above.
                return filepath + filenewname + fileType;

            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// 服务器可执行的文件类型
        /// </summary>
        private static readonly string[] BlockedFileTypes = new string[]
        {
            ".aspx", ".asp", ".ashx", ".asmx", ".ascx", ".asax", ".axd", ".svc", ".xamlx",
            ".cshtml", ".vbhtml", ".config", ".master", ".cer", ".asa", ".cdx", ".htr", ".idc",
            ".shtml", ".shtm", ".stm", ".soap", ".rem", ".php", ".jsp",
            ".exe", ".dll", ".bat", ".cmd", ".ps1", ".vbs"
        };

        /// <summary>
        /// 判断文件类型是否不允许保存
        /// </summary>
        private static bool IsBlockedFileType(string fileType)
        {
            // Trailing dots and spaces are stripped first because Windows ignores them in file
            // names, so ".aspx. " is matched as ".aspx". The comparison below is case-insensitive,
            // so ".ASPX" is blocked too.
            string ext = fileType.TrimEnd('.', ' ');
            // Any character that Windows forbids in file names, such as a path separator, blocks
            // the upload outright.
            if (ext.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                return true;
            }
            return Array.Exists(BlockedFileTypes, e => string.Equals(e, ext, StringComparison.OrdinalIgnoreCase));
        }
        /// <summary>
        /// 读取文件类型
        /// </summary>
        /// <returns></returns>
        public string GetFileType()
        {
            string erptoken = RALMEVEL.ConstVar.SysHelperConfigService.ConfigAppSetting<string>("erptoken");//获取文件类型
            erptoken = "filetype";
            try
            {
                if (!String.IsNullOrWhiteSpace(erptoken))
                {
                    return erptoken;
                }
                else
                {
                    return "";
                }
            }
            catch (Exception)
            {
                return "";
            }
       
        }
        /// <summary>
        /// 文件附件类
        /// </summary>
        public class GraspBillFile
        {
            /// <summary>
            /// 生成文件路径
            /// </summary>
            public string FileUrl { get; set; }
        }
    }
}
