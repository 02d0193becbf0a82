/*
 * Reads app setting EXCEPTION_STACKTRACE_STATUS as a boolean: a missing key gives false, and other
 * text than true or false throws.
 */
using System;
using System.Configuration;

namespace FT.GenericBL
{
    public static class GenericConfigManager
    {
        public static bool EXCEPTION_STACKTRACE_STATUS
        {
            get { return Convert.ToBoolean(ConfigurationManager.AppSettings["EXCEPTION_STACKTRACE_STATUS"]); }
        }
    }
}
