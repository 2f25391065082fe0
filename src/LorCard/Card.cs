/*
 * One card record, filled by Newtonsoft deserialization of the set JSON files and written back out
 * by System.Text.Json. The property names are lowercase so they match the JSON keys directly.
 * Program reads the cards in and writes them out again in that same format.
 */
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace LorCard
{
    public class CardObject
    {
        public List<object> associatedCards { get; set; }
        public List<string> associatedCardRefs { get; set; }
        /// <summary>
        /// PrintCard opens paths only from the first element, so a card shown with the image flags
        /// needs at least one asset.
        /// </summary>
        public List<Asset> assets { get; set; }
        public List<string> regions { get; set; }
        public List<string> regionRefs { get; set; }
        public int attack { get; set; }
        public int cost { get; set; }
        public int health { get; set; }
        public string description { get; set; }
        public string descriptionRaw { get; set; }
        public string levelupDescription { get; set; }
        public string levelupDescriptionRaw { get; set; }
        public string flavorText { get; set; }
        public string artistName { get; set; }
        public string name { get; set; }
        /// <summary>
        /// The key that deck entries and user lookups match against; deck entries compare it
        /// exactly, case included.
        /// </summary>
        public string cardCode { get; set; }
        public List<string> keywords { get; set; }
        public List<string> keywordRefs { get; set; }
        public string spellSpeed { get; set; }
        public string spellSpeedRef { get; set; }
        public string rarity { get; set; }
        public string rarityRef { get; set; }
        public List<string> subtypes { get; set; }
        public string supertype { get; set; }
        public string type { get; set; }
        /// <summary>
        /// LoadCards drops cards where this is false unless debug mode is on.
        /// </summary>
        public bool collectible { get; set; }
        public string set { get; set; }
       
    }
}
