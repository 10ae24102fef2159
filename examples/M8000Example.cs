using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using M8000Simulator;
using TelbeRen.DormeDor.Instruments;

namespace Examples
{
    /// <summary>
    /// 009: connects the M8000 system to an instrument (the simulated one started here on a
    /// loopback socket, or one at a VISA resource), or builds it offline; lists the modules and
    /// channels it created; sets one channel setting and reads it back.
    /// </summary>
    static class M8000Example
    {
        private const string Usage = "m8000 <offline <product>[,<product>...] | sim <configuration> | <VISA resource>> [<channel> <setting> <value>]";

        public static int Run(string[] args)
        {
            if (args.Length < 1 || (args[0] == "offline" || args[0] == "sim") && args.Length < 2)
            {
                Console.Error.WriteLine(Usage);
                return 2;
            }
            bool hasSource = args[0] == "offline" || args[0] == "sim";
            string[] setting = args.Skip(hasSource ? 2 : 1).ToArray();
            SimulatedM8000Instrument simulator = args[0] == "sim" ? new SimulatedM8000Instrument(args[1]) : null;
            var system = new VFAgM8000();
            try
            {
                if (args[0] == "offline")
                    system.CreateOfflineModules(args[1].Split(','));
                else
                    system.Connect(simulator != null ? simulator.VisaResource : args[0]);
                Console.WriteLine(system.Connected ? "Connected: " + system.Identity : "Offline");
                foreach (M8000Module module in system.Modules)
                {
                    Console.WriteLine("{0} {1} \"{2}\" options: {3}", module.Identifier, module.ProductNumber, module.InformationDetails["FriendlyName"], string.Join(",", module.AvailableOptions));
                    foreach (VFAgM8000Channel channel in module.Channels)
                        Console.WriteLine("  {0} ({1})", channel.Identifier, channel.GetType().Name);
                }
                return setting.Length == 3 ? SetAndReadBack(system.Channels.Single(c => c.Identifier == setting[0]), setting[1], setting[2]) : 0;
            }
            finally
            {
                system.Disconnect();
                if (simulator != null)
                    simulator.Dispose();
            }
        }

        /// <summary>
        /// The setting is a channel property of type IInstrumentParameter&lt;T&gt;; the value is read
        /// as T (an enum member by name, numbers in invariant culture).
        /// </summary>
        private static int SetAndReadBack(VFAgM8000Channel channel, string name, string text)
        {
            PropertyInfo property = channel.GetType().GetProperty(name);
            Type parameterType = property == null ? null : property.PropertyType.GetInterfaces().Concat(new[] { property.PropertyType })
                .FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IInstrumentParameter<>));
            if (parameterType == null)
            {
                Console.Error.WriteLine("{0} ({1}) has no setting {2}", channel.Identifier, channel.GetType().Name, name);
                return 2;
            }
            object parameter = property.GetValue(channel);
            Type valueType = parameterType.GetGenericArguments()[0];
            object value = valueType.IsEnum ? Enum.Parse(valueType, text, true) : Convert.ChangeType(text, valueType, CultureInfo.InvariantCulture);
            parameterType.GetMethod("Set").Invoke(parameter, new[] { value });
            Console.WriteLine("{0}.{1} set to {2}, reads back {3}", channel.Identifier, name, value, parameterType.GetMethod("Get").Invoke(parameter, null));
            return 0;
        }
    }
}
