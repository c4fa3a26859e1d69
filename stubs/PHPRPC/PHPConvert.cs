// Stand-in for PHPConvert of the PHPRPC library (org.phprpc.util), which no package registry here
// serves. Written from its callers in DeploymentTools: it turns what PHPFormatter.Deserialize
// gives (numbers, strings, List<object>, Dictionary<object, object>) into the type asked for.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace org.phprpc.util
{
    public static class PHPConvert
    {
        public static object ChangeType(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value))
                return value;
            IDictionary map = value as IDictionary;
            ICollection items = map != null ? map.Values : value as ICollection;
            if (items == null)
                return type.IsEnum ? Enum.ToObject(type, value) : Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
            if (type.IsArray)
            {
                Array array = Array.CreateInstance(type.GetElementType(), items.Count);
                int i = 0;
                foreach (object item in items)
                    array.SetValue(ChangeType(item, type.GetElementType()), i++);
                return array;
            }
            object result = Activator.CreateInstance(type);
            Type[] args = type.IsGenericType ? type.GetGenericArguments() : new Type[0];
            if (result is IDictionary)
            {
                // A PHP array whose keys run 0, 1, 2 ... came back as a list: its indexes are the keys.
                object[] keys = map != null ? map.Keys.Cast<object>().ToArray() : Enumerable.Range(0, items.Count).Cast<object>().ToArray();
                int i = 0;
                foreach (object item in items)
                {
                    ((IDictionary)result).Add(ChangeType(keys[i++], args.Length == 2 ? args[0] : typeof(object)),
                        ChangeType(item, args.Length == 2 ? args[1] : typeof(object)));
                }
                return result;
            }
            if (result is IList)
            {
                foreach (object item in items)
                    ((IList)result).Add(ChangeType(item, args.Length == 1 ? args[0] : typeof(object)));
                return result;
            }
            if (map == null)
                throw new InvalidCastException("a PHP list cannot become " + type.FullName);
            foreach (MemberInfo member in Members(type))
            {
                if (!map.Contains(member.Name))
                    continue;
                FieldInfo field = member as FieldInfo;
                if (field != null)
                    field.SetValue(result, ChangeType(map[member.Name], field.FieldType));
                else
                    ((PropertyInfo)member).SetValue(result, ChangeType(map[member.Name], ((PropertyInfo)member).PropertyType), null);
            }
            return result;
        }

        /// <summary>
        /// The members that a class is serialized through: its public fields and the public
        /// properties that can be both read and written.
        /// </summary>
        internal static List<MemberInfo> Members(Type type)
        {
            List<MemberInfo> members = new List<MemberInfo>(type.GetFields(BindingFlags.Public | BindingFlags.Instance));
            foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.CanRead && property.CanWrite && property.GetIndexParameters().Length == 0)
                    members.Add(property);
            }
            return members;
        }
    }
}
