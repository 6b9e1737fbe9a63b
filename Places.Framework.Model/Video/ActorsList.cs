/*
 * Wraps the "actor" JSON list of actor names that Video reads under its "actors" key.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Places.Framework.Model.Video
{
    [DataContract(Name = "actors")]
	internal sealed class ActorsList
	{
        [DataMember(Name = "actor")]
		internal List<string> Actors { get; set; }
	}
}
