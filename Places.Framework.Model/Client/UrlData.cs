/*
 * JSON contract made of public fields; Settings.NotificationData saves and loads this type.
 */
using System;
using System.Runtime.Serialization;

namespace Places.Framework.Model.Client
{
	[DataContract]
	public class UrlData
	{
		[DataMember]
		public String Url;
		[DataMember]
		public Boolean IsAppId;
		[DataMember]
		public DateTime Renewed;
	}
}
