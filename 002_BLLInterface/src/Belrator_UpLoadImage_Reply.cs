/*
 * Passes photo-reply submissions and reply lookups for a bill to a data-access object. Any
 * exception is logged and turned into a fallback value, so callers get a result instead of an
 * exception.
 */
using static Model.JsonClass;
using System;
using System.Collections.Generic;
using System.Data;

namespace BLL.Interface
{
    public class Belrator_UpLoadImage_Reply:BaseInterfaceBLL
    {
        /// <summary>
        /// Created once per instance, and both methods share it.
        /// </summary>
        private readonly DBUtility.PhoneInterface.Belrator_UpLoadImage_Reply dal = new DBUtility.PhoneInterface.Belrator_UpLoadImage_Reply();

        public Belrator_UpLoadImage_Reply()
            : base()
        {
        }

        /// <summary>
        /// 改单回复
        /// </summary>
        public List<ReturnList> SubmitPhotoReply(string DbName, string BillID, string LoginID, string LoginName, string Content, string Comment, string ImageTypeID)
        {
            try
            {
                return this.dal.SubmitPhotoReply(DbName, BillID, LoginID, LoginName, Content, Comment, ImageTypeID);
            }
            catch (Exception ex)
            {
                // The method name is joined straight onto the exception message with no separator,
                // which tags the log line.
                SaveLog("SubmitPhotoReply" + ex.Message);
                // On failure the caller gets the shared failure result instead of an exception.
                return ReturnFailResult();
            }
        }

        /// <summary>
        /// 获取BillID下所有评论
        /// </summary>
        public DataTable GetPhotoReplyList(string DbName, string BillID, string LoginID, string ImageTypeID)
        {
            try
            {
                return this.dal.GetPhotoReplyList(DbName, BillID, LoginID, ImageTypeID);
            }
            catch (Exception ex)
            {
                SaveLog("GetPhotoReplyList" + ex.Message);
                // Returns an empty table rather than null, so callers can read Rows without a null
                // check.
                return new DataTable();
            }
        }
    }
}
