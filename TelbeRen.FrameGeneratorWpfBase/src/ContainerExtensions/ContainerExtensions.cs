/*
 * Registers debug tool view model types as singletons in a Prism registry backed by Unity, then
 * registers a factory that resolves them into a List<IDebugToolViewModel> in the order given. The
 * generic overloads take one to ten types and forward typeof of each type argument to one shared
 * helper. The params variant also calls InitializeGUI on each resolved instance and logs and skips
 * any that fails. Each time the factory runs it builds a new list, but the items are the same
 * singleton instances. The registry must be Unity-backed, since GetContainer is used to reach the
 * IUnityContainer.
 */
using Prism.Ioc;
using Prism.Unity;
using System;
using System.Collections.Generic;
using TelbeRen.DormeDor.Logging;
using Unity;

namespace TelbeRen.FrameGeneratorWpfBase.ContainerExtensions
{
	public static class ContainerExtensions
	{
		/// <summary>
		/// Single-type overload; the other overloads differ only in how many type arguments they
		/// forward. The IDebugToolViewModel constraint is what makes the cast in the factory valid.
		/// </summary>
		public static void RegisterProperties<T1>(this IContainerRegistry containerRegistry)
			where T1 : IDebugToolViewModel
		{
			RegisterPropertiesInternal(containerRegistry, typeof(T1));
		}

		public static void RegisterProperties<T1, T2>(this IContainerRegistry containerRegistry)
			where T1 : IDebugToolViewModel
			where T2 : IDebugToolViewModel
		{
			RegisterPropertiesInternal(containerRegistry, typeof(T1), typeof(T2));
		}

		public static void RegisterProperties<T1, T2, T3>(this IContainerRegistry containerRegistry)
			where T1 : IDebugToolViewModel
			where T2 : IDebugToolViewModel
			where T3 : IDebugToolViewModel
		{
			RegisterPropertiesInternal(containerRegistry, typeof(T1), typeof(T2), typeof(T3));
		}

		public static void RegisterProperties<T1, T2, T3, T4>(this IContainerRegistry containerRegistry)
			where T1 : IDebugToolViewModel
			where T2 : IDebugToolViewModel
			where T3 : IDebugToolViewModel
			where T4 : IDebugToolViewModel
		{
			RegisterPropertiesInternal(containerRegistry, typeof(T1), typeof(T2), typeof(T3), typeof(T4));
		}

		public static void RegisterProperties<T1, T2, T3, T4, T5>(this IContainerRegistry containerRegistry)
			where T1 : IDebugToolViewModel
			where T2 : IDebugToolViewModel
			where T3 : IDebugToolViewModel
			where T4 : IDebugToolViewModel
			where T5 : IDebugToolViewModel
		{
			RegisterPropertiesInternal(containerRegistry, typeof(T1), typeof(T2), typeof(T3), typeof(T4), typeof(T5));
		}

		public static void RegisterProperties<T1, T2, T3, T4, T5, T6>(this IContainerRegistry containerRegistry)
			where T1 : IDebugToolViewModel
			where T2 : IDebugToolViewModel
			where T3 : IDebugToolViewModel
			where T4 : IDebugToolViewModel
			where T5 : IDebugToolViewModel
			where T6 : IDebugToolViewModel
		{
			RegisterPropertiesInternal(containerRegistry, typeof(T1), typeof(T2), typeof(T3), typeof(T4), typeof(T5), typeof(T6));
		}

		public static void RegisterProperties<T1, T2, T3, T4, T5, T6, T7>(this IContainerRegistry containerRegistry)
			where T1 : IDebugToolViewModel
			where T2 : IDebugToolViewModel
			where T3 : IDebugToolViewModel
			where T4 : IDebugToolViewModel
			where T5 : IDebugToolViewModel
			where T6 : IDebugToolViewModel
			where T7 : IDebugToolViewModel
		{
			RegisterPropertiesInternal(containerRegistry, typeof(T1), typeof(T2), typeof(T3), typeof(T4), typeof(T5), typeof(T6), typeof(T7));
		}

		public static void RegisterProperties<T1, T2, T3, T4, T5, T6, T7, T8>(this IContainerRegistry containerRegistry)
			where T1 : IDebugToolViewModel
			where T2 : IDebugToolViewModel
			where T3 : IDebugToolViewModel
			where T4 : IDebugToolViewModel
			where T5 : IDebugToolViewModel
			where T6 : IDebugToolViewModel
			where T7 : IDebugToolViewModel
			where T8 : IDebugToolViewModel
		{
			RegisterPropertiesInternal(containerRegistry, typeof(T1), typeof(T2), typeof(T3), typeof(T4), typeof(T5), typeof(T6), typeof(T7), typeof(T8));
		}

		public static void RegisterProperties<T1, T2, T3, T4, T5, T6, T7, T8, T9>(this IContainerRegistry containerRegistry)
			where T1 : IDebugToolViewModel
			where T2 : IDebugToolViewModel
			where T3 : IDebugToolViewModel
			where T4 : IDebugToolViewModel
			where T5 : IDebugToolViewModel
			where T6 : IDebugToolViewModel
			where T7 : IDebugToolViewModel
			where T8 : IDebugToolViewModel
			where T9 : IDebugToolViewModel
		{
			RegisterPropertiesInternal(containerRegistry, typeof(T1), typeof(T2), typeof(T3), typeof(T4), typeof(T5), typeof(T6), typeof(T7), typeof(T8), typeof(T9));
		}

		public static void RegisterProperties<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10>(this IContainerRegistry containerRegistry)
			where T1 : IDebugToolViewModel
			where T2 : IDebugToolViewModel
			where T3 : IDebugToolViewModel
			where T4 : IDebugToolViewModel
			where T5 : IDebugToolViewModel
			where T6 : IDebugToolViewModel
			where T7 : IDebugToolViewModel
			where T8 : IDebugToolViewModel
			where T9 : IDebugToolViewModel
			where T10 : IDebugToolViewModel
		{
			RegisterPropertiesInternal(containerRegistry, typeof(T1), typeof(T2), typeof(T3), typeof(T4), typeof(T5), typeof(T6), typeof(T7), typeof(T8), typeof(T9), typeof(T10));
		}

		/// <summary>
		/// Registers each type, then a factory for the list. A second call replaces the earlier
		/// list factory, so only the last call's types appear in the list, while earlier types stay
		/// registered singletons.
		/// </summary>
		private static void RegisterPropertiesInternal(this IContainerRegistry containerRegistry, params Type[] propertyTypes)
		{
			foreach (Type properties in propertyTypes)
			{
				// As a singleton, each type resolves to one shared instance, for the list factory
				// and for any other resolve.
				containerRegistry.RegisterSingleton(properties);
			}

			// this gets the actual Prism contianer
			IUnityContainer unityContainer = containerRegistry.GetContainer();

			// The lambda captures propertyTypes and unityContainer, so nothing is resolved until
			// the list is requested; the container argument is not used.
			unityContainer.RegisterFactory<List<IDebugToolViewModel>>(
				container =>
				{
					List<IDebugToolViewModel> list = new List<IDebugToolViewModel>();
					foreach (Type properties in propertyTypes)
					{
						// A resolve failure propagates from here, so one failing type aborts
						// building the whole list. For RegisterProperties<A, B> the result is [A
						// instance, B instance] in that order.
						list.Add((IDebugToolViewModel)unityContainer.Resolve(properties));
					}
					return list;
				}
			);
		}

		/// <summary>
		/// Same registration as above, but an empty params array gives a factory that yields an
		/// empty list. InitializeGUI runs on every resolve of the list, so a singleton is
		/// initialized again each time the list is requested.
		/// </summary>
		public static void RegisterFloatingProperties(this IContainerRegistry containerRegistry, params Type[] propertyTypes)
		{
			foreach (Type properties in propertyTypes)
			{
				containerRegistry.RegisterSingleton(properties);
			}

			// this gets the actual Prism contianer
			IUnityContainer unityContainer = containerRegistry.GetContainer();

			unityContainer.RegisterFactory<List<IDebugToolViewModel>>(
				container =>
				{
					List<IDebugToolViewModel> list = new List<IDebugToolViewModel>();
					foreach (Type properties in propertyTypes)
					{
						// One failing tab is logged and left out instead of aborting the resolve,
						// so the list can come back shorter than propertyTypes, or empty.
						try
						{
							IDebugToolViewModel debugToolViewModel = (IDebugToolViewModel)unityContainer.Resolve(properties);
							// Initialization runs before the item is added, so an instance whose
							// InitializeGUI throws is left out even though it was constructed.
							debugToolViewModel.InitializeGUI();
							list.Add(debugToolViewModel);
						}
						catch (Exception ex)
						{
							// Two log entries are written per failure: the internal one carries
							// the type name and the exception, and the critical one is a generic
							// message.
							VFLogger.Instance.Internal("Cannot construct " + properties.Name, ex);
							VFLogger.Instance.Critical("Error during tabs load, a tab could not be initialized.");
						}
					}
					return list;
				}
			);
		}
	}
}
