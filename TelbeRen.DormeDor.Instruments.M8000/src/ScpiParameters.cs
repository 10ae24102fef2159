using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace TelbeRen.DormeDor.Instruments
{
    public interface IInstrumentParameter<T>
    {
        T Get();
        void Set(T value);
    }

    public interface IInstrumentParameterWithRange<T> : IInstrumentParameter<T>
    {
        T GetMin();
        T GetMax();
    }

    /// <summary>
    /// A setting that is kept per key, such as a register number.
    /// </summary>
    public interface IInstrumentParameter<TKey, T>
    {
    }

    /// <summary>
    /// A value that is read with three arguments.
    /// </summary>
    public interface IInstrumentParameter<T1, T2, T3, T>
    {
        T Get(T1 argument1, T2 argument2, T3 argument3);
    }

    /// <summary>
    /// One setting of one channel: it is sent as "&lt;header&gt; '&lt;identifier&gt;',&lt;value&gt;" and read
    /// back with "&lt;header&gt;? '&lt;identifier&gt;'". A null identifier addresses the system. While the
    /// system is not connected, Get gives the default value and Set sends nothing.
    /// </summary>
    public class ScpiParameterWithIdentifier<T> : IInstrumentParameter<T>
    {
        protected readonly VFAgM8000 m_System;
        protected readonly string m_Identifier;
        protected readonly string m_Header;
        private readonly T m_DefaultValue;

        public ScpiParameterWithIdentifier(VFAgM8000 system, string identifier, string header, T defaultValue = default(T))
        {
            m_System = system;
            m_Identifier = identifier;
            m_Header = header;
            m_DefaultValue = defaultValue;
        }

        public T Get()
        {
            return m_System.Connected ? Query() : m_DefaultValue;
        }

        public void Set(T value)
        {
            m_System.Write(ScpiValue.Command(m_Header, m_Identifier, ScpiValue.ToScpi(value)));
        }

        protected T Query(params string[] arguments)
        {
            return ScpiValue.FromScpi<T>(m_System.Read(ScpiValue.Command(m_Header + "?", m_Identifier, arguments)));
        }
    }

    /// <summary>
    /// A setting whose limits the instrument answers to "&lt;header&gt;? '&lt;identifier&gt;',MIN" and
    /// ",MAX"; offline the limits given here are used.
    /// </summary>
    public class ScpiParameterWithRangeAndIdentifier<T> : ScpiParameterWithIdentifier<T>, IInstrumentParameterWithRange<T>
    {
        private readonly T m_Min;
        private readonly T m_Max;

        public ScpiParameterWithRangeAndIdentifier(VFAgM8000 system, string identifier, string header, T defaultValue = default(T), T min = default(T), T max = default(T))
            : base(system, identifier, header, defaultValue)
        {
            m_Min = min;
            m_Max = max;
        }

        public T GetMin()
        {
            return m_System.Connected ? Query("MIN") : m_Min;
        }

        public T GetMax()
        {
            return m_System.Connected ? Query("MAX") : m_Max;
        }
    }

    /// <summary>
    /// A ranged setting of the whole system, without a channel identifier.
    /// </summary>
    public class ScpiParameterWithRange<T> : ScpiParameterWithRangeAndIdentifier<T>
    {
        public ScpiParameterWithRange(VFAgM8000 system, string header, T defaultValue = default(T), T min = default(T), T max = default(T))
            : base(system, null, header, defaultValue, min, max)
        {
        }
    }

    public class ScpiParameterWithIdentifier<TKey, T> : IInstrumentParameter<TKey, T>
    {
        public ScpiParameterWithIdentifier(VFAgM8000 system, string identifier, string header)
        {
        }
    }

    /// <summary>
    /// A system value read with "&lt;header&gt;? &lt;argument1&gt;,&lt;argument2&gt;,&lt;argument3&gt;"; offline it is
    /// the default of T.
    /// </summary>
    public class ScpiParameter<T1, T2, T3, T> : IInstrumentParameter<T1, T2, T3, T>
    {
        private readonly VFAgM8000 m_System;
        private readonly string m_Header;

        public ScpiParameter(VFAgM8000 system, string header)
        {
            m_System = system;
            m_Header = header;
        }

        public T Get(T1 argument1, T2 argument2, T3 argument3)
        {
            if (!m_System.Connected)
                return default(T);
            string query = ScpiValue.Command(m_Header + "?", null, ScpiValue.ToScpi(argument1), ScpiValue.ToScpi(argument2), ScpiValue.ToScpi(argument3));
            return ScpiValue.FromScpi<T>(m_System.Read(query));
        }
    }

    public static class ScpiQueryWithIdentifier
    {
        /// <summary>
        /// The query is sent each time the returned function is called.
        /// </summary>
        public static Func<T> GetInstance<T>(VFAgM8000 system, string identifier, string header, T defaultValue)
        {
            return new ScpiParameterWithIdentifier<T>(system, identifier, header, defaultValue).Get;
        }
    }

    public static class ScpiCommandWithIdentifier
    {
        /// <summary>
        /// The command is sent, and the instrument's error queue read, each time the returned action
        /// is called.
        /// </summary>
        public static Action GetInstance(VFAgM8000 system, string identifier, string header)
        {
            return () => system.Write(ScpiValue.Command(header, identifier));
        }
    }

    public static class ScpiCommandWithIdentifierWithoutErrorQuery
    {
        public static Action GetInstance(VFAgM8000 system, string identifier, string header)
        {
            return () => system.Write(ScpiValue.Command(header, identifier), false);
        }
    }

    /// <summary>
    /// SCPI text of values: numbers in invariant culture, booleans as 1 and 0, enum members by
    /// their mnemonic (answers in short form are understood), strings in double quotes; answers
    /// of arrays comma separated.
    /// </summary>
    internal static class ScpiValue
    {
        internal static string Command(string header, string identifier, params string[] arguments)
        {
            var parts = new List<string>();
            if (identifier != null)
                parts.Add("'" + identifier + "'");
            parts.AddRange(arguments);
            return parts.Count == 0 ? header : header + " " + string.Join(",", parts);
        }

        internal static string ToScpi(object value)
        {
            if (value is bool)
                return (bool)value ? "1" : "0";
            if (value is string)
                return "\"" + ((string)value).Replace("\"", "\"\"") + "\"";
            if (value is double)
                return ((double)value).ToString("R", CultureInfo.InvariantCulture);
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        internal static T FromScpi<T>(string answer)
        {
            return (T)FromScpi(typeof(T), answer.Trim());
        }

        private static object FromScpi(Type type, string answer)
        {
            if (type == typeof(string))
                return answer.Length > 1 && answer[0] == '"' && answer[answer.Length - 1] == '"' ? answer.Substring(1, answer.Length - 2).Replace("\"\"", "\"") : answer;
            if (type == typeof(bool))
                return answer == "1" || answer.Equals("ON", StringComparison.OrdinalIgnoreCase);
            if (type.IsEnum)
                return ParseScpiStringToEnum(answer, type);
            if (type == typeof(Counters))
                return Counters.Parse(answer);
            if (type == typeof(ErrorRatios))
                return ErrorRatios.Parse(answer);
            if (type.IsArray)
            {
                string[] items = answer.Split(',');
                Array array = Array.CreateInstance(type.GetElementType(), items.Length);
                for (int i = 0; i < items.Length; i++)
                    array.SetValue(FromScpi(type.GetElementType(), items[i].Trim()), i);
                return array;
            }
            return Convert.ChangeType(answer, type, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Finds the member whose mnemonic or short form (its upper-case letters and digits, "NON"
        /// for NONe) is the given text, ignoring case.
        /// </summary>
        public static T ParseScpiStringToEnum<T>(this string value) where T : struct
        {
            return (T)ParseScpiStringToEnum(value.Trim(), typeof(T));
        }

        private static object ParseScpiStringToEnum(string value, Type type)
        {
            foreach (string name in Enum.GetNames(type))
            {
                string shortForm = new string(name.Where(c => char.IsUpper(c) || char.IsDigit(c)).ToArray());
                if (name.Equals(value, StringComparison.OrdinalIgnoreCase) || shortForm.Equals(value, StringComparison.OrdinalIgnoreCase))
                    return Enum.Parse(type, name);
            }
            throw new FormatException("'" + value + "' is no member of " + type.Name);
        }
    }
}
