/*
 * Defines the same assembly-level attribute class in four separate namespaces. Each class allows
 * repeated use on one assembly, and its constructor ignores its string argument.
 */
using System;

namespace vc.cppcli.attributes.ab
{
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
	internal class CppInlineNamespaceAttribute : Attribute
	{
		/// <summary>
		/// A_0 is neither checked nor stored, so the attribute instance keeps no state.
		/// </summary>
		public CppInlineNamespaceAttribute(string A_0)
		{
		}
	}
}
namespace vc.cppcli.attributes.ac
{
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
	internal class CppInlineNamespaceAttribute : Attribute
	{
		public CppInlineNamespaceAttribute(string A_0)
		{
		}
	}
}
namespace vc.cppcli.attributes.ae
{
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
	internal class CppInlineNamespaceAttribute : Attribute
	{
		public CppInlineNamespaceAttribute(string A_0)
		{
		}
	}
}
namespace vc.cppcli.attributes.y
{
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
	internal class CppInlineNamespaceAttribute : Attribute
	{
		public CppInlineNamespaceAttribute(string A_0)
		{
		}
	}
}
