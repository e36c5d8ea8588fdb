/*
 * Reflection helpers for enums: GetValues lists every declared member with its aliases, and
 * GetFlags runs IsSet on each one, so aliases and combined members appear in its results.
 */
namespace Braroren.Open.Common.Enumerations
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    public static class EnumTools
    {
        public static Array GetValues(Type type)
        {
            Array values;

            // A null type throws NullReferenceException here, and any non-enum type reaches the
            // ArgumentException below.
            if (type.BaseType == typeof (Enum))
            {
                FieldInfo[] fields = type.GetFields(BindingFlags.Static | BindingFlags.Public);

                // There is one slot per field, so AlarmState gives four values, with Disarmed
                // repeating 0.
                values = Array.CreateInstance(type, fields.Length);
                for (int nIndex = 0; nIndex < fields.Length; nIndex++)
                {
                    values.SetValue(fields[nIndex].GetValue(null), nIndex);
                }
                return values;
            }
            throw (new ArgumentException("enumType parameter is not a System.Enum"));
        }

        public static IEnumerable<T> GetValues<T>()
        {
            return GetValues(typeof (T)).Cast<T>();
        }

        /// <summary>
        /// The name the value was declared with first. An alias (Name = Member) declared after its
        /// member has the same value, and ToString may answer with the alias.
        /// </summary>
        public static string GetName(Enum value)
        {
            // Scans all public static fields on each call; a value with no declared member, such
            // as a flag combination, falls back to ToString.
            FieldInfo field = value.GetType().GetFields(BindingFlags.Static | BindingFlags.Public).FirstOrDefault(f => f.GetValue(null).Equals(value));
            return field != null ? field.Name : value.ToString();
        }

        public static bool IsSet<T>(this T value, T flags) where T : struct
        {
            // True only when value holds every bit of flags: 6 with Tariffs (4) gives 4, so true;
            // any value tested against 0 is true.
            long maskedValue = Convert.ToInt64(value);
            maskedValue &= Convert.ToInt64(flags);
            return maskedValue == Convert.ToInt64(flags);
        }

        public static List<T> GetFlags<T>(this T value) where T : struct
        {           
            List<T> setFlags = new List<T>();
            // Includes None (0) and aliases, so ConfigurationData (1) yields None,
            // ConfigurationData and Database.
            Array arrayValues = GetValues(typeof(T));
            foreach (T t in arrayValues)
            {
                if (value.IsSet(t))
                {
                    setFlags.Add(t);
                }
            }
            return setFlags;
        }
    }
}
