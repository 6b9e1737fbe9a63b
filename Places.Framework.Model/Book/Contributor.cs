/*
 * One contributor: a type code plus a name. Book filters these by type code.
 */
using System;
using System.Runtime.Serialization;

namespace Places.Framework.Model.Book
{
	[DataContract(Name = "contributor")]
	sealed class Contributor
	{
		[DataMember(Name="type")]
		internal string Type {get;set;}

		[DataMember(Name="name")]
		internal string Name {get;set;}
	}
}
