// The attributes that BabTTS4NetTypes.cs puts on the engine's enums (BabEnum, BabParam) and the access
// flags of a setting; no other file of the project declares them.
using System;

namespace BriteNia.Shared
{
	/// <summary>
	/// Display name of an enum member.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class BabEnumAttribute : Attribute
	{
		public readonly string Name;

		public BabEnumAttribute(string name)
		{
			Name = name;
		}
	}

	/// <summary>
	/// Display name, value type, access and range of an engine setting (a BabTtsParam member).
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class BabParamAttribute : Attribute
	{
		public readonly string Name;
		public readonly Type ValueType;
		public readonly BriteNia.Util.BabAttributeAccess Access;
		public int Min;
		public int Max;

		public BabParamAttribute(string name, Type valueType, BriteNia.Util.BabAttributeAccess access)
		{
			Name = name;
			ValueType = valueType;
			Access = access;
		}
	}
}

namespace BriteNia.Util
{
	/// <summary>
	/// How a setting may be used: read, written, and whether it is left out of user interfaces.
	/// </summary>
	[Flags]
	public enum BabAttributeAccess
	{
		AccessRead = 1,
		AccessWrite = 2,
		NotUI = 4
	}
}
