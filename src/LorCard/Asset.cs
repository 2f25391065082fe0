/*
 * Holds two path strings for one card image, opened by PrintCard.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace LorCard
{
    public class Asset
    {
        public string gameAbsolutePath { get; set;}
        public string fullAbsolutePath { get; set;}
    }
}
