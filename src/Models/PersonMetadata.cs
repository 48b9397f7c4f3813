/*
 * Supplies the microdata attributes for Person: the class is marked as a schema.org Person item
 * scope, and each property carries its itemprop name, with an itemref on Email and an itemid on
 * PhoneNumber. Property names must match those of Person for the attributes to apply.
 */
using System;
using System.Web;
using System.Web.Mvc;
using System.ComponentModel.DataAnnotations;
using System.Web.Routing;

namespace MvcMicrodata.Models
{
    [MvcMicrodata.Infrastructure.Microdata(ItemScope = true, ItemType = "http://schema.org/Person")]
    public class PersonMetadata
    {

        [MvcMicrodata.Infrastructure.Microdata("name")]
        public string Name { get; set; }
        
        [MvcMicrodata.Infrastructure.Microdata("email", ItemReference="abc")]
        public string Email { get; set; }

        [MvcMicrodata.Infrastructure.Microdata("telephone", ItemId = "123")]
        public string PhoneNumber { get; set; }

        [MvcMicrodata.Infrastructure.Microdata("birthDate")]
        public DateTime BirthDate { get; set; }
    }
}
