namespace GALVETIX.Health.Utility
{
    /// <summary>
    /// 键值对类
    /// </summary>
    public class KeyValueClass<K, V>
    {


        /// <summary>
        /// Mutable key/value holder. Unlike KeyValuePair, both Key and Value can be reassigned
        /// after construction.
        /// </summary>
        private K m_key;

        /// <summary>
        /// 获取或设置键
        /// </summary>
        public K Key
        {
            get { return m_key; }
            set { m_key = value; }
        }

        private V m_value;

        /// <summary>
        /// 获取或设置值
        /// </summary>
        public V Value
        {
            get { return m_value; }
            set { m_value = value; }
        }

        /// <summary>
        /// 键值类的构造函数
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public KeyValueClass(K key, V value)
        {
            // No null checks are done, so null keys and values are stored as given.
            m_key = key;
            m_value = value;
        }


    }




}
