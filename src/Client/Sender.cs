using MessageQuque.Common.Base.Model;

namespace MessageQuque.Client
{
    /// <summary>
    /// 消息生产者（即该消息的句柄发送者）；
    /// </summary>
    /// <typeparam name="T">消息主体的类型，一般为Model模型对象；</typeparam>
    public class Sender<T> : EnqueueBase where T : ModelBase
    {
        /// <summary>
        /// 消息队列进入方法；
        /// </summary>
        /// <param name="obj">放入队列的消息对象；</param>
        public void Enqueue(T obj)
        {
            /*注意：
             *
             *1、header属性中的key为类型名称（不带程序集名称,这种做法是约定俗成，为了方便在队列中处理，
             *如果以带着程序集名称的方式放入队列，程序集名称变化将带来不可预知的影响）；
             *body属性中的体数据（字符串数据，推荐采用Json格式）；
             *
             *2、queuename与key的值一样的目的是为key已经约定了队列名称（方便管理），
             *以方便可以通过根据消息类型ConsistHash到不同的节点队列当中（也可以直接制定多消息共享一个队列）；
             *
             *3、以上即对消息头部的定义，消息外包部分，这里没有明确定义，以体数据头部作为准入规则；
             *
             *总结：通过约定，可以取到queuename,等于key，即队列名称=消息类型名；
             *      通过约定，第一步遇到消息比如要根据消息类型决定队列名称，优先根据header处理准入规则；
             *      而不使用queuename；
             *
             * */
            base.Enqueue(typeof(T).FullName, typeof(T).FullName, obj);
        }
    }
}
