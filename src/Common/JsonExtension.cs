/*
 * Adds a Json.NET serialization extension callable on any object, rejecting null first.
 */
using System;
using Newtonsoft.Json;

namespace MessageQuque.Common
{
    public static class JsonExtension
    {
        /// <summary>
        /// 将对象序列化为Json字符串；对象为null时抛出异常；
        /// </summary>
        public static string ToJsonSerialize(this object obj)
        {
            if (obj == null)
                throw new ArgumentNullException(nameof(obj));
            // Default settings apply, so an Order with Id 1 becomes {"Id":1}.
            return JsonConvert.SerializeObject(obj);
        }
    }
}
