/*
 * Runs a console tool that loads a card catalogue and a list of user decks, then reads commands at
 * a prompt that calls itself again after each command until the exit word is typed. Command words
 * come from coms.crd and acoms.crd in static initializers, so both files must exist or the program
 * fails before Main runs. Cards live in cardObject and decks in deckObject, and every command
 * reads or changes these two shared lists. Decks are written to decks/def.json after the prompt
 * returns and again from the process-exit handler. An admin prompt, entered with a password line
 * from acoms.crd, reloads, exports or rebuilds the card file.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using Newtonsoft.Json;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace LorCard
{
    class Program
    { 
        /// <summary>
        /// Each entry is one command word, and Prg and APrg compare lowercased input against fixed
        /// indices, so the order of lines in these files decides which word triggers which action.
        /// </summary>
        private static string[] coms = System.IO.File.ReadAllLines("coms.crd");
        private static string[] acoms = System.IO.File.ReadAllLines("acoms.crd");
        /// <summary>
        /// Toggled from the admin prompt; when on, card reloads keep non-collectible cards and card
        /// listings also print the collectible flag.
        /// </summary>
        private static bool debugMode = false;
        /// <summary>
        /// True only after a load that kept non-collectibles; Prg uses it to decide whether to
        /// print a collectible/non-collectible split.
        /// </summary>
        private static bool allLoaded = false;

        /// <summary>
        /// A card's index in this list is the id users type, so ids shift whenever cards are
        /// reloaded with a different filter.
        /// </summary>
        private static List<CardObject> cardObject = new List<CardObject>();
        private static List<DeckStruct> deckObject = new List<DeckStruct>();

        /// <summary>
        /// Also saves when the console is closed in the middle of the prompt; on a normal exit Main
        /// has already saved and this writes the same file again.
        /// </summary>
        private static void OnProcessExit(object sender,EventArgs e) 
        {
            SaveDecks("def");
        }
        
        /// <summary>
        /// Replaces deckObject with the contents of decks/&lt;fileName&gt;.json. The list is
        /// cleared only after reading and parsing succeed, so a missing or unparseable file leaves
        /// the current decks as they were.
        /// </summary>
        private  static void LoadDecks(string fileName)
        {
            try
            {

                string json = File.ReadAllText("decks/" + fileName + ".json");
                // A file holding JSON null deserializes to null; throwing here routes it to the
                // "not a deck file" message instead of clearing the list.
                DeckStruct[] decksTemp = JsonConvert.DeserializeObject<DeckStruct[]>(json) ?? throw new JsonSerializationException("No decks in file");
                deckObject.Clear();
                for (int i = 0; i < decksTemp.Length; i++)
                {
                    deckObject.Add(decksTemp[i]);
                }

            }
            catch (Exception e) when (e is FileNotFoundException || e is DirectoryNotFoundException) {
                Console.WriteLine("File {0}.json not found", fileName);
            }
            catch (Exception) {
                Console.WriteLine("File {0}.json is not a deck file", fileName);
            }

        }

        /// <summary>
        /// Writes all of deckObject, replacing any existing file; File.WriteAllText does not create
        /// folders, so decks/ must already exist.
        /// </summary>
        private static void SaveDecks(string fileName)
        {
            string path = "decks/" + fileName + ".json";
            String jsonString = System.Text.Json.JsonSerializer.Serialize(deckObject);

            File.WriteAllText(path, jsonString);
            Console.WriteLine("Saved succesfully!");
        }

        /// <summary>
        /// Builds a deck from console input and appends it to deckObject only if the entered
        /// quantities add up to exactly 40.
        /// </summary>
        private static void NewDeck()
        {
            DeckStruct deck = new DeckStruct();
            Console.WriteLine("Enter Deck name: ");
            deck.deckName = Console.ReadLine();
            Console.WriteLine("Enter Deck code: ");
            deck.deckCode = Console.ReadLine();
            int totalCards = 0;
            deck.cardQuantity = new List<CardQuantity>();
            // Repeats until the total reaches 40 or more. An entry that pushes it past 40 ends the
            // loop and the deck is dropped below: 13 entries of 3 give 39, and one more entry of 2
            // makes 41.
            while (totalCards < 40)
            {
                CardQuantity tempCard = new CardQuantity();
                Console.WriteLine("Enter card code: ");
                tempCard.cardcode = Console.ReadLine();
                bool existing = false;
                // The whole list is scanned even after a match; with the collectible filter on,
                // codes of filtered-out cards are rejected here.
                for (int i = 0; i < cardObject.Count; i++)
                {
                    if (tempCard.cardcode == cardObject[i].cardCode)
                        existing = true;
                }

                if (existing)
                {
                    Console.WriteLine("Enter quantity: ");
                    int tempNumber;
                    if (Int32.TryParse(Console.ReadLine(), out tempNumber))
                    {
                        // Only quantities above 3 are turned away; an accepted entry is both
                        // stored and counted toward the total.
                        if (tempNumber > 3)
                            Console.WriteLine("Error: Wrong quantity");
                        else
                        {
                            tempCard.quantity = tempNumber.ToString();
                            totalCards += tempNumber;
                            deck.cardQuantity.Add(tempCard);
                        }
                    }
                    else
                        Console.WriteLine("Error: Wrong quantity");
                }
                else
                    Console.WriteLine("Error: Card not existing");

            }
            if (totalCards > 40)
                Console.WriteLine("Error: To much cards. Teriminating creation");
            else
            {
                // The first region line is stored even when blank; only the second is skipped if
                // empty, so a new deck has one or two regions.
                Console.WriteLine("Enter regions: (Empty skip)");
                deck.regions = new List<string>();

                string tempstr = Console.ReadLine();
                deck.regions.Add(tempstr);
                tempstr = Console.ReadLine();
                if (tempstr != "")
                    deck.regions.Add(tempstr);

                deck.wins = 0;
                deck.loss = 0;

                // New decks start with no games recorded, so PrintDeck and "top" treat their win
                // rate as having no divisor.
                deckObject.Add(deck);
            }


        }




        /// <summary>
        /// Overwrites cards/sets-en.json with the in-memory list, so exporting after a filtered
        /// load leaves only collectible cards in the file.
        /// </summary>
        private static void ExportCards()
        {
            File.WriteAllText("cards/sets-en.json", System.Text.Json.JsonSerializer.Serialize(cardObject));
        }

        /// <summary>
        /// Concatenates the per-set files in the listed order into one array, writes it to
        /// cards/sets-en.json, then reloads from that file using the debug-mode filter. A missing
        /// set file throws before anything is written.
        /// </summary>
        private static void UpdateSets()
        {
            List<CardObject> tcardObject = new List<CardObject>();
            var files = new[]
            {
                 "cards/allsets/set1-en_us.json",
                 "cards/allsets/set2-en_us.json",
                 "cards/allsets/set3-en_us.json",
                 "cards/allsets/set4-en_us.json",
                 "cards/allsets/set5-en_us.json",
                 "cards/allsets/set6-en_us.json",
                 "cards/allsets/set6cde-en_us.json",
                 "cards/allsets/set7-en_us.json"

            };
            for (int i = 0; i < files.Length; i++)
            {
                string json = File.ReadAllText(files[i]);

                CardObject[] cardarr = JsonConvert.DeserializeObject<CardObject[]>(json);

                for (int j = 0; j < cardarr.Length; j++)
                {
                    tcardObject.Add(cardarr[j]);
                }
            }

            File.WriteAllText("cards/sets-en.json", System.Text.Json.JsonSerializer.Serialize(tcardObject));
            LoadCards(!debugMode);
            Console.WriteLine("Done");



        }
        private static void CardsNetUpdate()
        {

           
        }



        /// <summary>
        /// Refills cardObject from cards/sets-en.json. Read or parse errors propagate to the caller
        /// after the list has already been cleared, so a failed load leaves no cards in memory.
        /// </summary>
        private static void LoadCards(bool deleteNonCollectibles)
        {
            cardObject.Clear();
            string json = File.ReadAllText("cards/sets-en.json");
            CardObject[] cardarr = JsonConvert.DeserializeObject<CardObject[]>(json);
            for (int i = 0; i < cardarr.Length; i++)
            {
                cardObject.Add(cardarr[i]);
            }
            // Set before filtering and reset if filtering runs, so it ends true only when every
            // card was kept.
            allLoaded = true;

            if (deleteNonCollectibles)
            {
                allLoaded = false;
                for (int i = 0; i < cardObject.Count; i++)
                {
                    if (!cardObject[i].collectible)
                    {
                        cardObject.RemoveAt(i);
                        // RemoveAt shifts the next card into position i; stepping back rechecks
                        // that slot so consecutive non-collectibles are all removed.
                        i--;
                    }
                }
            }




        }


        /// <summary>
        /// Loads cards, then decks, runs the prompt until the exit word, then saves decks to def.
        /// Cards are loaded first so deck creation and display can resolve card codes to names.
        /// </summary>
        static void Main(string[] args)
        {
            Console.WriteLine("Welcome to LoR card database");
            AppDomain.CurrentDomain.ProcessExit += OnProcessExit;


            // Starts with collectible cards only; an admin reload with debug mode on brings back
            // the rest.
            LoadCards(true);
            LoadDecks("def");

            Prg();
            SaveDecks("def");


            // In debug mode the window waits for a key before closing.
            if (debugMode)
                Console.ReadKey();





        }

        /// <summary>
        /// Handles one admin command and then calls itself for the next. It returns when the typed
        /// word equals acoms[1], or when the user answers "y" after toggling debug mode.
        /// </summary>
        private static void APrg() //Admin Panel
        {
            Console.Write("admin:/");
            // Split() with no arguments splits on whitespace, and a blank line gives one empty
            // string, so input[0] exists.
            string[] input = Console.ReadLine().ToLower().Split();
            bool logout = false;
            if (input[0] == acoms[3])
            {
                debugMode = !debugMode;
                Console.Write("Debug mode  = {0}\n Log Out? Y/N: ", debugMode);
                if (Console.ReadLine().ToLower() == "y")
                    logout = true;

            }
            else if (input[0] == acoms[4])
            {
                // Prints acoms[1] and then every entry from index 3 onward, which are the words
                // this prompt dispatches on.
                Console.WriteLine(acoms[1]);
                for (int i = 3; i < acoms.Length; i++)
                {
                    Console.WriteLine(acoms[i]);
                }
            }
            else if (input[0] == acoms[5])
            {
                // A failed load prints nothing; the only sign is the missing "Loaded cards"
                // message. The card list is left empty in that case.
                bool thrown = false;
                try
                {
                    // Passing the negated flag means debug mode keeps non-collectibles.
                    LoadCards(!debugMode);
                }
                catch (Exception) { 
                    thrown = true;
                }
                if(!thrown)
                    Console.WriteLine("Loaded cards");
            }
            else if (input[0] == acoms[6])
            {
               
                ExportCards();
            }
            else if (input[0] == acoms[7])
            {
                UpdateSets();
            }
            else
                Console.WriteLine("error");

            // Logging out after a debug toggle skips the recursive call and returns to Prg.
            if (input[0] != acoms[1] && !logout)
                APrg();

        }

        /// <summary>
        /// Builds a multi-line text summary of one deck by position. The win rate uses integer
        /// arithmetic, so 2 wins and 1 loss give 200 / 3 = 66%.
        /// </summary>
        private static string PrintDeck(string[] args, int deckNr)
        {
            if (deckNr < 0 || deckNr >= deckObject.Count)
                return "Deck doesn't exist";

            string tempString = deckObject[deckNr].deckName;
            tempString += "\n Deckcode: " + deckObject[deckNr].deckCode;
            tempString += "\n Number of unique cards: " + deckObject[deckNr].cardQuantity.Count;
            tempString += "\n Regions: ";
            for (int i = 0; i < deckObject[deckNr].regions.Count; i++)
            {
                tempString += "\n  - " + deckObject[deckNr].regions[i];
            }
            // With no games recorded the divisor would be zero, so a placeholder line is printed
            // instead.
            if (deckObject[deckNr].wins + deckObject[deckNr].loss != 0)
                tempString += "\n Winrate: " + (100 * deckObject[deckNr].wins / (deckObject[deckNr].wins + deckObject[deckNr].loss)).ToString() + "% / " + (deckObject[deckNr].wins + deckObject[deckNr].loss).ToString() + " matches";
            else
                tempString += "\n No recorde gmes yet!";
            tempString += "\n Cards in the deck: \n";
            for (int i = 0; i < deckObject[deckNr].cardQuantity.Count; i++)
            {
                // Stays "Error" when no loaded card has the code, for example a non-collectible
                // card while the filter is on. If several cards share the code, the last one found
                // supplies the name.
                string tempStr = "Error";
                for (int j = 0; j < cardObject.Count; j++)
                {
                    if (cardObject[j].cardCode == deckObject[deckNr].cardQuantity[i].cardcode)
                        tempStr = cardObject[j].name;

                }
                // Entries are numbered from 0 in list order, followed by the quantity text, the
                // card name and the code.
                tempString += "\n" + i.ToString() + ". " + deckObject[deckNr].cardQuantity[i].quantity + " x " + tempStr + " (" + deckObject[deckNr].cardQuantity[i].cardcode + ")";
            }
            return tempString;
        }



        /// <summary>
        /// Builds a text description of the card at a position in cardObject. The option flags in
        /// args are read only when there are more than two tokens, that is, a command word, a card
        /// id and at least one flag.
        /// </summary>
        private static string PrintCard(string[] args, int cardNr)
        {
            if (cardNr < 0 || cardNr >= cardObject.Count)
                return "Card doesn't exist";

            string tempString = "\nCardcode: " + cardObject[cardNr].cardCode + ", id: " + cardNr.ToString();
            tempString += "\nName: " + cardObject[cardNr].name;
            tempString += "\nSet: " + cardObject[cardNr].set;
            tempString += "\nType: " + cardObject[cardNr].type;
            tempString += "\nRarity: " + cardObject[cardNr].rarity.ToLower();
            tempString += "\nCost: " + cardObject[cardNr].cost.ToString();
            tempString += "\nRegions: ";
            for (int i = 0; i < cardObject[cardNr].regions.Count; i++)
            {
                tempString += "\n - " + cardObject[cardNr].regions[i];
            }
            // Every token is scanned, so flags can appear in any order and repeating one changes
            // nothing.
            if (args.Length > 2)
            {
                bool moreinfo = false;
                bool gameimg = false;
                bool auximg = false;
                for (int i = 0; i < args.Length; i++)
                {
                    if (args[i] == "-a")
                        moreinfo = true;
                    if (args[i] == "-og")
                        gameimg = true;
                    if (args[i] == "-oa")
                        auximg = true;
                }
                if (moreinfo)
                {
                    tempString += "\nDescription: " + cardObject[cardNr].descriptionRaw;
                    // Compared case-sensitively with the raw values from the card data, so only
                    // exactly "Champion", "Unit" or "Spell" add the extra lines.
                    if (cardObject[cardNr].rarity == "Champion")
                    {
                        tempString += "\nLevel up: " + cardObject[cardNr].levelupDescriptionRaw;
                    }
                    if (cardObject[cardNr].type == "Unit")
                    {
                        tempString += "\nAttack: " + cardObject[cardNr].attack.ToString();
                        tempString += "\nHealth: " + cardObject[cardNr].health.ToString();
                    }
                    else if (cardObject[cardNr].type == "Spell")
                    {
                        tempString += "\nSpell Speed: " + cardObject[cardNr].spellSpeed;
                    }
                    tempString += "\nFlavor Text: " + cardObject[cardNr].flavorText;
                    tempString += "\nArtist Name: " + cardObject[cardNr].artistName;
                    tempString += "\nCollectible: " + cardObject[cardNr].collectible.ToString();
                }
                if (gameimg)
                    Process.Start(new ProcessStartInfo(cardObject[cardNr].assets[0].gameAbsolutePath) { UseShellExecute = true });
                if (auximg)
                    Process.Start(new ProcessStartInfo(cardObject[cardNr].assets[0].fullAbsolutePath) { UseShellExecute = true });
            }
            tempString += "\n";
            return tempString;
        }

        /// <summary>
        /// Handles one edit command on the deck at deckNr and calls itself until "exit". The caller
        /// checks that deckNr is in range, since the win/loss branches index deckObject directly.
        /// </summary>
        private static void EditDeck(int deckNr)
        {
            Console.Write("root/deckedit: ");
            string[] input = Console.ReadLine().ToLower().Split();


            if (input[0] == "info")
                Console.WriteLine(PrintDeck(input, deckNr));
            else if (input[0] == "win+")
            {
                deckObject[deckNr].wins += 1;
                Console.WriteLine("Done");
            }
            else if (input[0] == "win-")
            {
                // Wins and losses are never decremented below zero.
                if (deckObject[deckNr].wins > 0)
                {
                    deckObject[deckNr].wins -= 1;
                    Console.WriteLine("Done");
                }
                else
                    Console.WriteLine("Error: Wins alredy at 0");
            }
            else if (input[0] == "loss+")
            {
                deckObject[deckNr].loss += 1;
                Console.WriteLine("Done");
            }
            else if (input[0] == "loss-")
            {
                if (deckObject[deckNr].loss > 0)
                {
                    deckObject[deckNr].loss -= 1;
                    Console.WriteLine("Done");
                }
                else
                    Console.WriteLine("Error: Wins alredy at 0");
            }
            else if (input[0] == "exit")
                Console.WriteLine("Exiting");
            else
                Console.WriteLine("Error: No command! Use help for help");

            if (input[0] != "exit")
                EditDeck(deckNr);



        }


        /// <summary>
        /// Reads one line, lowercases it, splits it on whitespace and acts on the first word by
        /// comparing it with coms entries. It then calls itself unless that word equals coms[0],
        /// which is how the loop ends and control returns to Main.
        /// </summary>
        private static void Prg()  //Normal loop
        {
            Console.WriteLine();
            Console.Write("root:/");
            string[] input = Console.ReadLine().ToLower().Split();
            if (input[0] == coms[1])
            {
                int tempNr = 0;
                // With no argument only counts are printed. The collectible split appears only in
                // debug mode after an unfiltered load, since after filtering every remaining card
                // is collectible.
                if (input.Length == 1)
                {
                    int count = cardObject.Count;
                    int noncol=0;
                    if (debugMode)
                    {
                        for (int i = 0; i < cardObject.Count; i++)
                            if (!cardObject[i].collectible)
                                noncol++;


                        Console.WriteLine("Number of cards: {0}", count);
                        if (allLoaded)
                        {
                            Console.WriteLine("Number of Collectibles: {0}", count - noncol);
                            Console.WriteLine("Number of Non-collectibles: {0}", noncol);

                        }



                    }
                    else
                        Console.WriteLine("Number of cards: {0}", count);
                    Console.WriteLine("Type 'card all' to show all cards or 'card [cardId]' to show one card");
                }


                else if (input[1] == "all")
                {

                    for (int i = 0; i < cardObject.Count; i++)
                    {
                        if (!debugMode)
                            Console.WriteLine("{0} - {1}, {2}", i, cardObject[i].cardCode, cardObject[i].name);
                        if (debugMode)
                            Console.WriteLine("{0} - {1}, {2}, {3}", i, cardObject[i].cardCode, cardObject[i].name, cardObject[i].collectible);
                    }
                }
                else if (input[1] == "help")
                    Console.WriteLine("help - show this list\nall - show all cards\n[cardId] - specific card\n For specific cards you can use '-a' to show more info, '-og','-oa' for in-Game image and full art");
                else if(Int32.TryParse(input[1],out tempNr))
                {
                    Console.WriteLine(PrintCard(input, tempNr));
                }
                else
                {
                    bool found = false;
                    // Input was lowercased at the prompt, so it is uppercased again and compared
                    // with uppercased names and with card codes. Only the second token is
                    // compared, so a name is matched only as one word. Every match is printed.
                    input[1] = input[1].ToUpper();
                    for (int i = 0; i < cardObject.Count; i++)
                    {
                        if(input[1] == cardObject[i].cardCode || input[1] == cardObject[i].name.ToUpper()) { 
                            Console.WriteLine("Found card: \n" + PrintCard(input, i));
                            found = true;
                        }
                    }
                    if (!found)                    
                        Console.WriteLine("Unknown subcommand");


                }

            }



            else if (input[0] == coms[2])
            {
                // Lists every entry of coms, including the exit word.
                for (int i = 0; i < coms.Length; i++)
                {
                    Console.WriteLine(coms[i]);
                }
                Console.WriteLine("For usage and list of subcommands use '[command] help'");
            }
            else if (input[0] == coms[5] || input[0]== coms[6])
            {
                int tempNr = 0;
                if (input.Length == 1)
                {
                    Console.WriteLine("Number of decks: {0}", deckObject.Count);
                    Console.WriteLine("Type 'deck all' to show all cards or 'deck [deck]' to show one deck");
                }
                else if (input[1] == "all")
                {
                    for (int i = 0; i < deckObject.Count; i++)
                    {
                        // The format places argument {3} (unique card count) before {2} (deck
                        // code) in the output.
                        Console.WriteLine("{0} - {1}, Unique cards: {3},\n Deck Code: {2}", i, deckObject[i].deckName, deckObject[i].deckCode, deckObject[i].cardQuantity.Count);
                    }
                }
                else if (input[1] == "save")
                {
                    if (input.Length < 3)
                        Console.WriteLine("Enter name for the file to save\nAll files are saved in decks/ folder\nAt program start it loads deck from def.json");
                    else
                        SaveDecks(input[2]);
                }
                else if (input[1] == "load")
                {
                    if (input.Length < 3)
                        Console.WriteLine("Enter name for the file to load\nAll files are read from decks/ folder\nNames should be one word with no spaces!");
                    else
                        LoadDecks(input[2]);
                }
                else if (input[1] == "new" || input[1] == "add")
                {
                    NewDeck();
                }
                else if (input[1] == "edit")
                {
                    if (input.Length < 3)
                        Console.WriteLine("Error: wrong deck position");
                    else
                    {
                        int tempInt;
                        if (Int32.TryParse(input[2], out tempInt))
                        {
                            if (tempInt >= 0 && tempInt < deckObject.Count)
                            {
                                Console.WriteLine("What to edit: ");
                                EditDeck(tempInt);
                            }
                            else
                                Console.WriteLine("Error: wrong deck position");
                        }
                        else
                        {
                            Console.WriteLine("Error: wrong deck position");
                        }
                    }
                }
                else if (input[1] == "info")
                {
                    if (input.Length < 3)
                        Console.WriteLine("Error: wrong deck position");
                    else
                    {
                        int tempInt;
                        if (Int32.TryParse(input[2], out tempInt))
                        {
                            // Only the upper bound is checked here; PrintDeck itself returns "Deck
                            // doesn't exist" for a negative position.
                            if (tempInt < deckObject.Count)
                                Console.WriteLine(PrintDeck(input, tempInt));
                            else
                                Console.WriteLine("Error: wrong deck position");
                        }
                        else
                        {
                            Console.WriteLine("Error: wrong deck position");
                        }
                    }
                }
                else if (input[1] == "rem" || input[1] == "remove")
                {
                    if (input.Length < 3)
                        Console.WriteLine("Error: wrong deck position");
                    else
                    {
                        int tempInt;
                        if (Int32.TryParse(input[2], out tempInt))
                        {
                            // Removing a deck shifts every later deck down by one position.
                            if (tempInt >= 0 && tempInt < deckObject.Count)
                                deckObject.RemoveAt(tempInt);
                            else
                                Console.WriteLine("Error: wrong deck position");
                        }
                        else
                        {
                            Console.WriteLine("Error: wrong deck position");
                        }
                    }
                }
                else if (input[1] == "top")
                {
                    // Sorts a copy of the list by integer win rate in ascending order with a
                    // bubble sort, then prints it from the end so the best deck comes first. Decks
                    // with no games count as 0%. Swaps happen only when one rate is strictly
                    // greater, so equal rates keep their stored order. For example, A with 3 wins
                    // and 1 loss (75) and B with 1 win and 1 loss (50) sort to [B, A], and A is
                    // printed as "1.".
                    Console.WriteLine("Top decks: ");
                    List<DeckStruct> tempDeck;
                    tempDeck = new List<DeckStruct>(deckObject);
                    for (int i = 0; i <= tempDeck.Count - 2; i++)
                    {
                        for (int j = 0; j <= tempDeck.Count - 2; j++)
                        {
                            float win = 0;
                            float win2 = 0;
                            if (tempDeck[j].wins + tempDeck[j].loss != 0)
                                win = (100 * tempDeck[j].wins / (tempDeck[j].wins + tempDeck[j].loss));
                            if (tempDeck[j+1].wins + tempDeck[j+1].loss != 0)
                                win2 = (100 * tempDeck[j+1].wins / (tempDeck[j+1].wins + tempDeck[j+1].loss));


                            if (win > win2)
                            {
                                DeckStruct decktmp = tempDeck[j + 1];
                                tempDeck[j + 1] = tempDeck[j];
                                tempDeck[j] = decktmp;
                            }
                        }
                    }

                    // tempDeck.Count - i turns the reverse index into a rank starting at 1.
                    for (int i = tempDeck.Count - 1; i >= 0; i--)
                    {   
                        Console.WriteLine("{0}. {1} ",tempDeck.Count-i,tempDeck[i].deckName);
                        if (tempDeck[i].wins + tempDeck[i].loss != 0)
                            Console.WriteLine("Winrate: {0}% / {1} games", (100 * tempDeck[i].wins / (tempDeck[i].wins + tempDeck[i].loss)), (tempDeck[i].wins + tempDeck[i].loss));
                        else
                            Console.WriteLine("Winrate: 0% / 0 games");
                    }
                    

                }
                else if (Int32.TryParse(input[1], out tempNr))
                {
                    // A numeric argument is a deck position; PrintDeck rejects positions that are
                    // out of range.
                    Console.WriteLine(PrintDeck(input, tempNr));
                }
                else if (input[1] == "help")
                    Console.WriteLine("help - show this list\nall - show all decks\n[deckId] - specific deck\nadd/new - add a deck\nload [filename]- load decks from file(overwrites current decks!)\nsave [filename] - save current decks to file\nrem/remove [deckNr] - remove specific deck");
                else
                    Console.WriteLine("Unknown subcommand");


            }
            else if (input[0] == coms[3] || input[0] == coms[4])
            {
                Console.Clear();
            }
            else if (input[0] == acoms[2])
            {
                // The password line is compared exactly, without lowercasing, with acoms[0]; a
                // mismatch returns silently to the prompt.
                Console.Write("Enter Password: ");
                if (Console.ReadLine() == acoms[0])
                {
                    Console.Clear();
                    Console.WriteLine("Acess granted");
                    APrg();
                    // The screen is cleared again when the admin prompt returns.
                    Console.Clear();
                }
            }
            else if (input[0].ToLower() == "uwu" || input[0].ToLower() == "owo")
            {
                Console.WriteLine(input[0].ToLower());
            }
            else if (input[0].ToLower() == "ligma")
            {
                Console.WriteLine("lig ma ballz");
            }
            else if (input[0].ToLower() == "liżma")
            {
                Console.WriteLine("liżme jaja");
            }

            else if (input[0].ToLower() == coms[7])
            {
                // Pauses 400 ms after each line of the info text.
                int sleeptime = 400;
                Console.WriteLine("Lor deck monitor writen by Sam aka SamplerX");
                Thread.Sleep(sleeptime);

                Console.WriteLine("Version: 1.2.0");
                Thread.Sleep(sleeptime);

                Console.WriteLine("Lor Version: 4.3.0");
                Thread.Sleep(sleeptime);

                Console.WriteLine("Legends of Runetherra: https://playruneterra.com");
                Thread.Sleep(sleeptime);

                Console.WriteLine("My Github: https://github.com/SamplerX");
                Thread.Sleep(sleeptime);

                Console.WriteLine("Read more at README.txt");
                Thread.Sleep(sleeptime);


            }
            else
                Console.WriteLine("Unknown command. Use help for list of commands");

            // The recursion ends only on the exit word; Main then saves decks after this call
            // returns.
            if (input[0] != coms[0])
                Prg();
        }
    }

}
