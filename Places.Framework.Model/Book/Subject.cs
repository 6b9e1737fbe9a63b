/*
 * A subject mapped onto PlaceItem. The serialized id and name forward to the base properties,
 * while count is held only on the subject.
 */
using System.Runtime.Serialization;

namespace Places.Framework.Model.Book
{
    [DataContract(Name = "subject")]
    public sealed class Subject : PlaceItem
    {

        [DataMember(Name = "id")]
		private string InternalId { get { return base.Id; } set { base.Id = value; } }

        [DataMember(Name = "name")]
		private string InternalName { get { return base.Name; } set { base.Name = value; } }

        [DataMember(Name = "count")]
        public int Count { get; set; }

    }
}
