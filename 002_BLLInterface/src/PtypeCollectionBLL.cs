/*
 * Saves a batch of collection entries and deletes them again. The add method builds a
 * BasePhoneInterface from the request. It then loops over the collection from Sentinel108,
 * stepping by a configured amount. Each pass builds a fresh entity and gives it a new id string,
 * the item at index i, the entrant and a formatted time, then saves it through PtypeSaver. It
 * answers with a QueryS JSON message and an empty payload, or logs any exception and answers
 * ConnectionS. The delete method picks its data object by edition name.
 */
using App.Singletons;

namespace BLL.Interface
{
    /// <summary>
    /// PtypeCollectionBLL
    /// </summary>
    public class PtypeCollectionBLL : BaseInterfaceBLL
    {
        public PtypeCollectionBLL()
        { }

        /// <summary>
        /// 每插入一行数据
        /// </summary>
        /// <param name="UPback">插入行为库返回的对象参数</param>
        /// <returns>HashObject</returns>
        public WLT.HashObject.HashObject AddBelrator_PtypeCollection(Model.JsonClass.PtypeCollectionAddObject UPback)
        {
            // An exception in any pass stops the remaining passes, and passes already done are not
            // undone here.
            try
            {
                DBUtility.PhoneInterface.BasePhoneInterface herat = InstanceHolder1132.Call(ModelJsonConverter.Invoke(UPback));

                // Each loop pass replaces this value with a new entity before it is read.
                Model.Belrator_PtypeCollectionEntity xin = PtypeEntityDefaults.Value;

                //判断实体号是否唯一
                bool exists = ExistsTypeCollection(InstanceHolder65.Invoke(UPback), ModelJsonConverter.Invoke(UPback), ReportPeriodReader.Invoke(UPback));

                //存入新的实体集合中
                for (int i = 0; i < CollectionCounter.Invoke(Sentinel108.Invoke(UPback)); i += ConfigValues.GetInt(8256))
                {
                    // A new entity per pass keeps each saved row from sharing one object with the
                    // next.
                    xin = PtypeEntityFactory.Call();

                    //guid转换为string
                    EntityIdSetter.Invoke(xin, Sentinel132.Call().ToString());

                    //指定实体
                    SingletonHolder124.Invoke(xin, InstanceHolder1393.Invoke(Sentinel108.Invoke(UPback), i));

                    //录入人
                    SingletonHolder0864.Invoke(xin, ReportPeriodReader.Invoke(UPback));

                    Model.Belrator_PtypeCollectionEntity entity = xin;

                    //时间函数
                    System.DateTime time = InstanceHolder1283.Call();

                    //录入时间
                    InstanceHolder131.Invoke(entity, SingletonHolder1022.Call(ref time, ResourceStrings.Get(13682)));

                    // Each entity is saved as soon as it is built, together with the
                    // InstanceHolder65 value of the request.
                    bool aa = PtypeSaver.Invoke(herat, InstanceHolder65.Invoke(UPback), xin);
                }
                // This line is also reached when the loop runs zero times, so an empty collection
                // still reports success.
                return JosnMessage.JSONmessage(PromptMessage.QueryS, "", "", "");
            }
            catch (System.Exception e)
            {
                // Failures are logged under the ImportErCe prompt.
                ErrorLogger.Call(ErrorMessageBuilder.Call(PromptMessage.ImportErCe, ExceptionFormatter.Invoke(e)));

                // The same resource text fills both message fields.
                return JosnMessage.JSONmessage(PromptMessage.ConnectionS, ResourceStrings.Get(42093), ResourceStrings.Get(42093), "");
            }
        }

        /// <summary>
        /// 根据仓库查表查询数据
        /// </summary>
        /// <param name="DbName">Web.config数据库名称</param>
        /// <param name="EditionName">版本类型</param>
        /// <param name="loginid">网络客户编号</param>
        /// <returns> 成功返回true   失败返回false</returns>
        public bool DeleteBelrator_PtypeCollection(string DbName, string EditionName, string loginid)
        {
            // The data object is chosen from EditionName alone, and DbName is only passed on
            // below.
            DBUtility.PhoneInterface.BasePhoneInterface herat = InstanceHolder1132.Call(EditionName);

            // The bool from InstanceHolder1243 is returned as is.
            return InstanceHolder1243.Invoke(herat, DbName, loginid);
        }
    }
}
