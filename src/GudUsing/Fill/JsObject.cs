using System;
using System.Collections.Generic;

namespace GudUsing.Fill
{
    /// <summary>
    /// 数组或单值: Content 像 JavaScript 使用数组那样使用它. 数组的每一项又是一个 JsObject.
    /// </summary>
    public class JsObject<T>
    {
        /// <summary>数组的各项; 为 null 时本对象是单值</summary>
        internal List<JsObject<T>> m_list;
        /// <summary>单值的值</summary>
        public T Value;

        /// <summary>单值</summary>
        public JsObject(T value)
        {
            this.Value = value;
        }

        /// <summary>由给出的各项组成的数组(不给出时为空数组)</summary>
        public static JsObject<T> Array(params JsObject<T>[] items)
        {
            JsObject<T> arr = new JsObject<T>(default(T));
            arr.m_list = new List<JsObject<T>>(items);
            return arr;
        }

        /// <summary>由各个值组成的数组</summary>
        public static JsObject<T> ArrayT(T[] values)
        {
            JsObject<T> arr = Array();
            foreach (T v in values) arr.push(v);
            return arr;
        }

        /// <summary>在数组末尾加入一个值</summary>
        public void push(T value)
        {
            this.m_list.Add(new JsObject<T>(value));
        }

        /// <summary>在数组末尾加入一项</summary>
        public void push(JsObject<T> item)
        {
            this.m_list.Add(item);
        }

        /// <summary>数组的项数; 单值算作一项</summary>
        public int length
        {
            get { return this.m_list == null ? 1 : this.m_list.Count; }
        }

        /// <summary>第 i 项的值</summary>
        public T this[int i]
        {
            get { return this.At(i).Value; }
        }

        /// <summary>第 i 项</summary>
        public JsObject<T> At(int i)
        {
            if (this.m_list == null && i == 0) return this;
            return this.m_list[i];
        }

        /// <summary>替换第 i 项</summary>
        public void Set(int i, JsObject<T> item)
        {
            this.m_list[i] = item;
        }

        /// <summary>值等于 value 的第一项的序号, 没有时为 -1</summary>
        public int IndexOf(T value)
        {
            return this.m_list.FindIndex(item => item.m_list == null && EqualityComparer<T>.Default.Equals(item.Value, value));
        }

        /// <summary>是否数组</summary>
        public bool IsArray()
        {
            return this.m_list != null;
        }
    }
}
