/*
 * Device data from the service; Country combines its two country fields.
 */
using System.Runtime.Serialization;

namespace Places.Framework.Model.Client
{
	[DataContract(Name="device")]
	public class Device
	{
		[DataMember(Name = "presenceCountry")]
		private string InternalPresenceCountry{get;set;}

		[DataMember(Name="purchaseCountry")]
		private string InternalPurchaseCountry{get;set;}

		public string Country
		{
			get 
			{ 
				// Presence country wins; the purchase country is used only when presence is null
				// or empty. Both missing gives null or empty.
				if (string.IsNullOrEmpty(InternalPresenceCountry))
				{
					return InternalPurchaseCountry;
				}

				return InternalPresenceCountry;
			}
		}

		[DataMember(Name="serialNumber")]
		public string SerialNumber{get;set;}

		[DataMember(Name = "model")]
		public string Model{get;set;}
	}
}
