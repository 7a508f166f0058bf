using System;

namespace Model
{
    /// <summary>
    /// 日报
    /// </summary>
    public class Daily
    {
    }

    /// <summary>
    /// 工作计划
    /// </summary>
    public class Plan
    {
    }

    /// <summary>
    /// 推送终端
    /// </summary>
    public class Pigeon
    {
    }

    /// <summary>
    /// 我的客户人脉
    /// </summary>
    public class MyCustomerNetwork
    {
    }

    /// <summary>
    /// 客户沟通记录
    /// </summary>
    public class MyCustomerCommunicate
    {
    }
}
