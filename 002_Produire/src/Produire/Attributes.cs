/*
 * Defines ordered security levels and an attribute that stores one level on a class, method or
 * property.
 */
using System;


namespace Produire
{
    /// <summary>
    /// セキュリティレベルを表します。
    /// </summary>
    public enum SecureLevel {
        /// <summary>
        /// Off is 0, which is also the enum's default value.
        /// </summary>
        Off = 0,
        FileIO = 1,
        SystemControl = 2,
        Extention = 3,
        Network = 4,
    }
    /// <summary>
    /// クラス・メソッド・プロパティにセキュリティを設定します。
    /// </summary>	
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Property)]
    public sealed class セキュリティAttribute : Attribute {
        private SecureLevel level;
        public セキュリティAttribute(SecureLevel level) {
            this.level = level;
        }
    }
}
