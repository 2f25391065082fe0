/*
 * Pairs one card code with a count that is stored as text.
 */
namespace LorCard
{
    public class CardQuantity
    {
        public string cardcode { get; set; }
        public string quantity { get; set; }
    }
}
