namespace MessageQuque.Common.Base.Model
{
    /// <summary>
    /// 消息模型基类；
    /// </summary>
    public abstract class ModelBase
    {
    }
}
