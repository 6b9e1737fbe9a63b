/*
 * Wraps the "director" JSON list of director names that Video reads under its "directors" key.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Places.Framework.Model.Video;

namespace Places.Framework.Model.Video
{
    [DataContract(Name = "directors")]
	internal sealed class DirectorsList
	{
        [DataMember(Name = "director")]
		internal List<string> Directors { get; set; }
	}

}
