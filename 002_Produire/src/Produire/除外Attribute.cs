/*
 * Marker attribute with no data, allowed once per method, property or event.
 */
using System;

namespace Produire
{
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Event, AllowMultiple = false)]
    public sealed class 除外Attribute : Attribute
    {
        public 除外Attribute() {
        }
    }
}
