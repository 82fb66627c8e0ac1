namespace Calbelia.Diagnostics.Log
{
    using System;
    using System.Reflection;

    /// <summary>
    /// A method on the stack of a <see cref="LogItem"/>. MethodFullName is
    /// "Namespace.Class.Method", or "Namespace.Class[id].Method" when written with an id.
    /// </summary>
    [Serializable]
    public class LogFrame
    {
        #region Public Static Methods

        /// <summary>
        /// The text inside the brackets that end s: "Ns.Class[12]" gives "12"; without brackets
        /// the result is empty.
        /// </summary>
        public static string SplitBracketGetTail(string s)
        {
            if (s == null || !s.EndsWith("]"))
            {
                return string.Empty;
            }
            int start = s.IndexOf('[');
            if (start < 0)
            {
                return string.Empty;
            }
            return s.Substring(start + 1, s.Length - start - 2);
        }

        /// <summary>
        /// "Ns.Class[12].Method" gives "Ns.Class".
        /// </summary>
        public static string GetClassFullName(string methodFullName)
        {
            string classInstance = Text.StringServices.SplitStartOfLastDotGroupGetHead(methodFullName);
            int bracket = classInstance.IndexOf('[');
            return bracket < 0 ? classInstance : classInstance.Substring(0, bracket);
        }

        #endregion

        #region Constructors

        public LogFrame(MethodBase method, object classInstanceId)
        {
            m_methodFullName = StackServices.GetMethodFullName(method, classInstanceId);
            m_parameters = StackServices.GetParameters(method);
            MethodInfo info = method as MethodInfo;
            m_returnType = (info != null ? info.ReturnType : typeof(void)).FullName;
        }

        /// <summary>
        /// A frame known only by its class.
        /// </summary>
        public LogFrame(string classFullName, object classInstanceId)
        {
            m_methodFullName = classInstanceId == null ? classFullName : classFullName + "[" + classInstanceId + "]";
            m_parameters = string.Empty;
            m_returnType = typeof(void).FullName;
        }

        #endregion

        #region Public Properties

        public string MethodFullName
        {
            get { return m_methodFullName; }
        }

        public string ReturnType
        {
            get { return m_returnType; }
        }

        /// <summary>
        /// Parameter types, for example "(Int32, String)".
        /// </summary>
        public string Parameters
        {
            get { return m_parameters; }
        }

        #endregion

        #region Private Fields

        private string m_methodFullName;
        private string m_returnType;
        private string m_parameters;

        #endregion
    }
}
