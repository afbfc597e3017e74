/*
 * Holds a global debug flag in Settings and a named image in ImageParameter, whose constructor
 * turns a null name into an empty string and whose operators compare both fields.
 */
using System;
using System.Drawing;

namespace AT
{
    public struct Settings
    {
        public static bool Debag;


        public void Preinitialize()
        {
        }
        public void initialize_settings()
        {
        }
        public Settings()
        {
            initialize_settings();
        }

    }
    public struct ImageParameter
    {
        public string name;
        public Image data;
        public void initialize_properties()
        {
            if (String.IsNullOrEmpty(name)) name="";
        }
        public void Preinitialize()
        {
        }
        public ImageParameter()
        {
           initialize_properties();
        }
        
        #region Operators
        /// <summary>
        /// Names compare by string value, but Image defines no == of its own, so data matches only
        /// when both refer to the same Image object, not to equal pictures.
        /// </summary>
        public static bool operator ==(ImageParameter a, ImageParameter b)
        {
            if (a.name != b.name) return false;
            if (a.data != b.data) return false;
            return true;
        }
        public static bool operator !=(ImageParameter a, ImageParameter b)
        {
            if (a.name != b.name) return true;
            if (a.data != b.data) return true;
            return false;
        }
        #endregion
    }
}
