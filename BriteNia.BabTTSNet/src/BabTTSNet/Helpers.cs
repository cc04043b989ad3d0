using System;
using System.ComponentModel;
using System.Reflection;
namespace BriteNia.BabTTSNet
{
    public partial class Helpers
    {
        /// <summary>
        /// Returns a given Enum's description
        /// 
        /// The description is set in the enum with the attribute DescriptionAttribute.
        /// The input object is an object of this specific enum.
        /// If no description was given in the enum, then the Enum is returned.
        /// </summary>
        /// <param name="en"></param>
        /// <returns></returns>
        public static string GetEnumDescription(Enum en)
        {
            // Looks the member up by its name, so a value that matches no single member (an OR of
            // flags or an undefined number) finds nothing and falls back to ToString().
            System.Reflection.MemberInfo[] memInfo = en.GetType().GetMember(en.ToString());

            if (null != memInfo && memInfo.Length > 0)
            {
                object[] attrs = memInfo[0].GetCustomAttributes(typeof(DescriptionAttribute), false);

                // Only the first DescriptionAttribute is used; inherited attributes are not
                // searched here.
                if (null != attrs && attrs.Length > 0)
                    return ((DescriptionAttribute)attrs[0]).Description;
            }

            return en.ToString();
        }

        /// <summary>
        /// Returns the value of a given enum member
        /// 
        /// The member is denoted by its DescriptionAttribute value.
        /// 
        /// If the member is not found, null is returned.
        /// </summary>
        /// <param name="type">The Enum's type</param>
        /// <param name="description">The member's description to look for</param>
        /// <returns></returns>
        public static object GetEnumValue(Type type, string description)
        {
            // GetFields() also returns the instance field that holds an enum's underlying value,
            // but it carries no DescriptionAttribute and so is never matched.
            FieldInfo[] fis = type.GetFields();

            for (int i = 0; i < fis.Length; i++)
            {
                FieldInfo fi = fis[i];
                object[] attrs = fi.GetCustomAttributes(typeof(DescriptionAttribute), true);
                if (null != attrs)
                {
                    int length = attrs.Length;

                    if (length > 0)
                    {
                        for (int j = 0; j < length; j++)
                        {
                            // Exact, case-sensitive match; when several members share a
                            // description, the first field in reflection order wins.
                            if (((DescriptionAttribute)attrs[j]).Description.Equals(description))
                                return fi.GetValue(null);
                        }
                    }
                }
            }

            // Callers must test for null before casting to the enum type.
            return null;
        }

        internal static bool m_isbundled = false;
        internal static String m_licstring = "";

        /**
         * Allows to give a bundled license that is not charged
         * by license counter
         */
        public static void Bundle(String licstring)
        {
            // Static state shared by the whole process; a later call replaces the earlier licence
            // string.
            m_isbundled = true;
            m_licstring = licstring;
        }

        private static string m_dll = "";
        /// <summary>
        /// Static and process-wide; it is stored as given, with no check that the path exists.
        /// </summary>
        public static String AcaTTSPath
        {
            get
            {
                return m_dll;
            }
            set
            {
                m_dll = value;
            }
        }

        private static bool m_bReleaseOnFinalize = true;
        public static bool ReleaseOnFinalize
        {
            get
            {
                return m_bReleaseOnFinalize;
            }
            set
            {
                m_bReleaseOnFinalize = value;
            }
        }

        internal static bool m_bReleased = false;
        /// <summary>
        /// The flag is only read here, never set, so each call reaches BabTTSNet_Release unless
        /// other code sets m_bReleased.
        /// </summary>
        public static void Release()
        {

            if (!m_bReleased)
            {
                // clean global variables
                BabTTSNet_Release();
            }
        }

    }

}
