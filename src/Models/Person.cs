/*
 * Holds a person's form data; its microdata annotations come from PersonMetadata through
 * MetadataType and are matched to these properties by name.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Web;
using MvcMicrodata.Infrastructure;

namespace MvcMicrodata.Models
{
    [MetadataType(typeof(PersonMetadata))]
    public class Person
    {
        public string Name { get; set; }
        public string Email { get; set; }
        public string PhoneNumber { get; set; }
        public DateTime BirthDate { get; set; }

    }
}
