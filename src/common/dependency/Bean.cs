using System;

namespace common.dependency
{
	/// <summary>
	/// Markers for dependency wiring: [Bean.ConstructorInjection] marks a service built through its
	/// constructor.
	/// </summary>
	public static class Bean
	{
		[AttributeUsage(AttributeTargets.Class)]
		public class ConstructorInjectionAttribute : Attribute
		{
		}
	}
}
