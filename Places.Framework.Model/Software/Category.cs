/*
 * Represents an application category built from application data, and compares categories by id so
 * that duplicates can be merged.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace Places.Framework.Model.Software
{
	[DataContract]
	public sealed class Category : PlaceItem
	{
		public override string Id
		{
			get; set;
		}

		public override string Name
		{
			get; set;
		}

		public List<Application> Applications
		{
			get; set;
		}
	}


	public class CategoryComparer : IEqualityComparer<Category>
	{
		public bool Equals(Category x, Category y)
		{
			if(object.ReferenceEquals(x, y))
			{
				return true;
			}

			if(x.Id == null)
			{
				return y.Id == null;
			}

			return x.Id.Equals(y.Id);
		}

		public int GetHashCode(Category category)
		{
			if (object.ReferenceEquals(category, null))
			{
				return 0;
			}

			// The hash is the id read as an integer, so "12" hashes to 12 and a non-numeric id
			// such as "abc" hashes to 0. Equal ids always get equal hashes, and Equals settles any
			// collisions.
			if(string.IsNullOrEmpty(category.Id))
			{
				return 0;
			}

			int id = 0;
			Int32.TryParse(category.Id, out id);
			return id;
		}
	}
}
