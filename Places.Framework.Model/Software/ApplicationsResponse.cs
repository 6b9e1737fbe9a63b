/*
 * Deserializes a list of applications and regroups it into categories. Each application
 * contributes its category id and name, CategoryComparer merges duplicates by id, and each
 * category then collects every application that has that id. The result is built on the first read
 * of Categories and cached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Places.Framework.Model.Software
{
	[DataContract(Name = "response")]
    public sealed class ApplicationsResponse : Response
    {
		[DataMember(Name = "applications")]
		internal ApplicationsResponsePage InternalApplications
		{
			get; set;
		}

		private List<Category> categories;
		public List<Category> Categories
		{
			get
			{
				if(categories == null)
				{
					categories = new List<Category>();
					if(InternalApplications != null && InternalApplications.InternalApplications != null)
					{
						// Example: applications A and C in category "3" and B in category "5" give
						// two categories, "3" holding A and C and "5" holding B.
						categories = InternalApplications.InternalApplications.Select(application => new Category
						{
							Id = application.InternalCategoryId,
							Name = application.InternalCategoryName
						}).Distinct(new CategoryComparer()).ToList();
						foreach (Category category in categories)
						{
							category.Applications = InternalApplications.InternalApplications.Where(application => string.Equals(application.InternalCategoryId, category.Id)).ToList();
						}
					}
				}
				return categories;
			}
			set
			{
				categories = value;
			}
		}
    }

	[DataContract(Name = "applications")]
	sealed class ApplicationsResponsePage
	{
		[DataMember(Name = "application")]
		internal List<Application> InternalApplications
		{
			get; set;
		}
	}
}
