using System.Collections.Generic;

namespace LorCard
{
    /// <summary>
    /// A stored deck. Wins and loss feed the integer winrate shown by PrintDeck and "deck top".
    /// </summary>
    public class DeckStruct
    {
        public string deckName { get; set; }
        public string deckCode { get; set; }
        public int wins { get; set; }
        public int loss { get; set; }
        public List<string> regions { get; set; }
        public List<CardQuantity> cardQuantity { get; set; }
    }
}
