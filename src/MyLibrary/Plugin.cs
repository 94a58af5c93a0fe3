/*
 * String extension methods: JSON deserialization with JavaScriptSerializer, turning line breaks
 * into spaces so a message fits on one line, and ROC date parsing handed to DBConver.ToDate.
 */
using System;
using System.Web.Script.Serialization;
using ShareFunc;

namespace MyLibrary.Plugin
{
    public static class StringExt
    {
        public static T GetDeserializeData<T>(this string json)
        {
            return new JavaScriptSerializer().Deserialize<T>(json);
        }

        public static string ToErrorMsg(this string msg)
        {
            return msg.Replace("\r", " ").Replace("\n", " ").Trim();
        }

        public static DateTime? ToDate(this string text)
        {
            return DBConver.ToDate(text);
        }
    }
}
