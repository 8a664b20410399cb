/*
 * Collects, for one type, its runtime properties followed by its runtime fields, each paired with
 * its custom attributes. JSON code can then reuse these reflection results instead of querying
 * them again.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Evtero.JSON.Legacy
{
    public class JSONTypeHelper
    {
        public Type Type;
        public KeyValuePair<MemberInfo, Attribute[]>[] Props;
        public JSONTypeHelper(Type type)
        {
            Type = type;

            var lst = new List<MemberInfo>();
            lst.AddRange(type.GetRuntimeProperties());
            lst.AddRange(type.GetRuntimeFields());

            Props = new KeyValuePair<MemberInfo, Attribute[]>[lst.Count];
            for (int i = 0; i < lst.Count; ++i)
            {
                var mi = lst[i];

                // The attribute array is read once here and kept alongside each member, in the
                // same order as lst.
                Props[i] = new KeyValuePair<MemberInfo, Attribute[]>(mi, Attribute.GetCustomAttributes(mi));
            }
        }
    }

}
