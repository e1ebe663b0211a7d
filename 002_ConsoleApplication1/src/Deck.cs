/*
 * Holds the cards that can still be placed, grouped by name, with one list per name so the same
 * card can appear several times. A house card is stored twice, as the original and a copy.
 * DrawCard hands out and removes the earliest card stored under a name.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ConsoleApplication1
{
    class Deck
    {
        private Dictionary<string, List<Card>> deck = new Dictionary<string, List<Card>>();

        public void AddCard(Card card)
        {
            AddSingleCard(card);
            // The copy gives a board a second house card to draw, matching the two neighbouring
            // cells the score calculators read for the house.
            if (card.IsHouse())
            {
                Card houseCopy = card.DeepCopy();
                AddSingleCard(houseCopy);
            }
        }

        private void AddSingleCard(Card card)
        {
            // A name seen before gets another copy in its list rather than replacing the earlier
            // card.
            if (deck.Keys.Contains(card.GetName()))
            {
                deck[card.GetName()].Add(card);
            }
            else
            {
                List<Card> list = new List<Card>();
                list.Add(card);
                deck.Add(card.GetName(), list);
            }
        }

        /// <summary>
        /// Returns false both for an unknown name and for a name whose copies are all drawn, with a
        /// different message for each.
        /// </summary>
        public bool CardAvailable(string cardName)
        {
            bool returnValue = true;

            if (deck.Keys.Contains(cardName))
            {
                if (deck[cardName].Count() >= 1)
                {
                    returnValue = true;
                }
                else
                {
                    Console.WriteLine("Card: {0} is not available", cardName);
                    returnValue = false;
                }
            }
            else
            {
                Console.WriteLine("Card: \"{0}\" does not exist", cardName);
                returnValue = false;
            }

            return returnValue;
        }

        /// <summary>
        /// Returns null when nothing is available. BordFiller checks CardAvailable first, so it
        /// never receives null from here.
        /// </summary>
        public Card DrawCard(string CardName)
        {
            Card card = null;
            if (CardAvailable(CardName))
            {
                card = deck[CardName][0];
                deck[CardName].RemoveAt(0);
            }
            return card;
        }
    }
}
