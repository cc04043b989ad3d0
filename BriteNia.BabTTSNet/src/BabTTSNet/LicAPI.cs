/*
 * Declares enums for a license's right level, its type and a combinable set of feature bits.
 */
namespace BriteNia.BabTTSNet
{
using System;

	#region Enums
	public enum LicRight {
		LIC_RIGHT_UNAVAILABLE = 0x40,
		LIC_RIGHT_EVAL = 0x04,
		LIC_RIGHT_COM = 0x02,
		LIC_RIGHT_NOLIC = 0x01,
	}

	public enum LicType {
		LIC_TYPE_USB = 6,
		LIC_TYPE_BUNDLING = 3,
		LIC_TYPE_DONGLE = 2,
		LIC_TYPE_SOFT = 1,
		LIC_TYPE_NONE = 0
	}

	/// <summary>
	/// Feature bits combine with bitwise OR, so LIC_FEAT_SAPI5 | LIC_FEAT_SAPI4 gives 0x03.
	/// </summary>
	[Flags]
	public enum LicFeatures {
		LIC_FEAT_NETWORK = 0x40,
		LIC_FEAT_PHONETIC = 0x20,
		LIC_FEAT_BUFFER = 0x08,
		LIC_FEAT_REALTIME = 0x04,
		LIC_FEAT_SAPI5 = 0x02,
		LIC_FEAT_SAPI4 = 0x01
	}

	#endregion
}
