/*
 * Lookup pair of a country id and its description, exposed through ICountry.
 */
namespace Entities.Legacy
{
    public class Country : ICountry
    {
        public int CountryID { get; set; }
        public string CountryDescription { get; set; }
    }
}
