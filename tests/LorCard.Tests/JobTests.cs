/*
 * Runs the built LorCard program as a child process for each test and checks what it prints and
 * the files it leaves behind. The constructor copies the whole build output into a fresh temporary
 * folder and puts a known three-deck file into it. Run types a whole session into standard input
 * and returns everything printed. ReadFile reads files back from that folder, and Dispose deletes
 * the folder. Because every test works on its own copy, tests can change decks and card files
 * without affecting each other.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace LorCard.Tests
{
    // Each test starts the built LorCard in a fresh copy of its output folder, types the commands
    // on its standard input and checks what it prints and the files that it writes.
    public class JobTests : IDisposable
    {
        /// <summary>
        /// Three decks with fixed records: Seed 1 win and 3 losses (25%), Best 3 and 1 (75%), and
        /// New 0 and 0. The ranking and deck-detail tests rely on these numbers.
        /// </summary>
        private const string Decks = "[{\"deckName\":\"Seed\",\"deckCode\":\"CODE1\",\"wins\":1,\"loss\":3,\"regions\":[\"Demacia\"],\"cardQuantity\":[{\"cardcode\":\"01DE012\",\"quantity\":\"3\"}]},"
            + "{\"deckName\":\"Best\",\"deckCode\":\"CODE2\",\"wins\":3,\"loss\":1,\"regions\":[\"Noxus\"],\"cardQuantity\":[{\"cardcode\":\"01DE012\",\"quantity\":\"3\"},{\"cardcode\":\"01PZ052\",\"quantity\":\"2\"}]},"
            + "{\"deckName\":\"New\",\"deckCode\":\"CODE3\",\"wins\":0,\"loss\":0,\"regions\":[],\"cardQuantity\":[]}]";
        /// <summary>
        /// Two input lines, the admin command followed by the password, so admin tests can prepend
        /// it to a session.
        /// </summary>
        private const string Login = "admin\nruneterra\n";

        /// <summary>
        /// A new GUID per instance means each test gets its own folder, and xUnit creates a new
        /// instance for every test.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "lorcard-" + Guid.NewGuid());

        public JobTests()
        {
            // Copies every file from the build output, including subfolders, so the program finds
            // its card and deck folders relative to its working directory.
            foreach (string file in Directory.GetFiles(AppContext.BaseDirectory, "*", SearchOption.AllDirectories))
            {
                string copy = Path.Combine(folder, Path.GetRelativePath(AppContext.BaseDirectory, file));
                // File.Copy does not create missing folders, so each file's parent folder is
                // created first.
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
            // Replaces the default deck file with the fixed decks. File.WriteAllText does not
            // create folders, so this needs a decks folder to exist after the copy.
            File.WriteAllText(Path.Combine(folder, "decks", "def.json"), Decks);
        }

        public void Dispose()
        {
            // Deletes the folder and all its contents after each test, including files the program
            // wrote.
            Directory.Delete(folder, true);
        }

        private string Run(string input)
        {
            // Runs the copied LorCard.dll with the copy as working directory, so it reads and
            // writes the copy's relative paths.
            ProcessStartInfo start = new ProcessStartInfo("dotnet", "LorCard.dll")
            {
                WorkingDirectory = folder,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            };
            // Resolves a stubs folder five levels above the build output.
            string stubs = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../../stubs"));
            // Puts the stubs folder first on PATH so programs the app starts by name are looked up
            // there first. The ":" separator is the Unix one.
            start.Environment["PATH"] = stubs + ":" + Environment.GetEnvironmentVariable("PATH");
            using Process process = Process.Start(start);
            // Starts reading output before writing input. If the child fills the output pipe while
            // nobody reads it, both processes would block.
            Task<string> output = process.StandardOutput.ReadToEndAsync();
            process.StandardInput.Write(input);
            // Closing standard input gives the program end of input once all scripted commands are
            // consumed.
            process.StandardInput.Close();
            // Waits up to 20 seconds, then kills the whole process tree so a hung session cannot
            // stall the test run.
            if (!process.WaitForExit(20000))
                process.Kill(true);
            // Result waits for the read to finish, which happens once the process's output pipe
            // closes.
            return output.Result;
        }

        private static string Repeat(int times, string text)
        {
            // For example, Repeat(14, "01DE006\n3\n") gives fourteen card and quantity answer
            // pairs.
            return string.Concat(Enumerable.Repeat(text, times));
        }

        private string ReadFile(string name)
        {
            return File.ReadAllText(Path.Combine(folder, name));
        }

        [Fact]
        public void StartLoadsCardsAndDecksAndExitSavesDecks()
        {
            // Removing deck 0 (Seed) and exiting saves the remaining decks, so the saved file
            // keeps Best but loses Seed.
            string output = Run("card\ndeck\ndeck rem 0\nexit\n");
            Assert.StartsWith("Welcome to LoR card database", output);
            Assert.Contains("Number of cards: 11", output);
            Assert.Contains("Number of decks: 3", output);
            Assert.Contains("Saved succesfully!", output);
            Assert.DoesNotContain("Seed", ReadFile("decks/def.json"));
            Assert.Contains("Best", ReadFile("decks/def.json"));
        }

        [Fact]
        public void HelpListsTheCommandWords()
        {
            Assert.Contains("root:/exit\ncard\nhelp\nclear\ncls\ndeck\ndecks\nabout\nFor usage", Run("help\nexit\n"));
        }

        [Fact]
        public void CardOverviewCountsAndListsCollectibles()
        {
            string output = Run("card\ncard all\ncard help\nexit\n");
            Assert.Contains("Number of cards: 11\nType 'card all'", output);
            Assert.Contains("0 - 01DE012, Garen\n1 - 01DE006, Vanguard Sergeant", output);
            Assert.Contains("10 - 07IO004, Retreat", output);
            // 01DE012T1 is the single non-collectible card; the plain card listing must leave it
            // out.
            Assert.DoesNotContain("01DE012T1", output);
            Assert.Contains("[cardId] - specific card", output);
        }

        [Fact]
        public void CardDetailsByIdCodeAndName()
        {
            // Looks up cards by index, by code in lower case and by name, each with -a for all
            // fields. It also tries a missing index and a word that is not a card.
            string output = Run("card 0 -a\ncard 01de006 -a\ncard zap -a\ncard retreat\ncard 999\ncard nosuchcard\nexit\n");
            Assert.Contains("Cardcode: 01DE012, id: 0\nName: Garen\nSet: Set1\nType: Unit\nRarity: champion\nCost: 5\nRegions: \n - Demacia\n"
                + "Description: Regeneration\nLevel up: I've struck twice.\nAttack: 5\nHealth: 5\n"
                + "Flavor Text: He fights for the kingdom, never for glory.\nArtist Name: Ana Vale\nCollectible: True", output);
            Assert.Contains("Found card: \n\nCardcode: 01DE006, id: 1", output);
            Assert.Contains("Description: \nAttack: 3\nHealth: 3\nFlavor", output);
            Assert.Contains("Name: Zap", output);
            Assert.Contains("Description: Deal 2 to anything.\nSpell Speed: Fast\nFlavor", output);
            // Retreat is looked up without -a, so its details stop after the regions.
            Assert.Contains("Regions: \n - Ionia\n\n\nroot:/", output);
            // Only the three -a lookups print a Description line.
            Assert.Equal(3, output.Split("Description:").Length - 1);
            Assert.Contains("Card doesn't exist", output);
            Assert.Contains("Unknown subcommand", output);
        }

        [Fact]
        public void CardImagesGoToTheOpener()
        {
            // -og and -oa send the card image and full-art image addresses to the opener. -a can
            // be combined with an open flag.
            string output = Run("card 0 -og\ncard 0 -oa -a\nexit\n");
            Assert.Contains("xdg-open: http://dd.b.pvp.net/4_3_0/set1/en_us/img/cards/01DE012.png\n", output);
            Assert.Contains("xdg-open: http://dd.b.pvp.net/4_3_0/set1/en_us/img/cards/01DE012-full.png\n", output);
            Assert.Contains("Collectible: True", output);
            Assert.Contains("Saved succesfully!", output);
        }

        [Fact]
        public void DeckOverviewListsAndRanksDecks()
        {
            string output = Run("deck\ndecks\ndeck all\ndeck help\ndeck top\nexit\n");
            // Both "deck" and "decks" print the deck count, so it appears exactly twice.
            Assert.Equal(2, output.Split("Number of decks: 3").Length - 1);
            Assert.Contains("0 - Seed, Unique cards: 1,\n Deck Code: CODE1\n1 - Best, Unique cards: 2,\n Deck Code: CODE2", output);
            Assert.Contains("rem/remove [deckNr] - remove specific deck", output);
            // Decks are ranked by win rate: Best 3/4 = 75%, Seed 1/4 = 25%, and New with no games
            // shows 0%.
            Assert.Contains("Top decks: \n1. Best \nWinrate: 75% / 4 games\n2. Seed \nWinrate: 25% / 4 games\n3. New \nWinrate: 0% / 0 games", output);
        }

        [Fact]
        public void NewDeckTakesFortyCardsAndRefusesMistakes()
        {
            // Big's fourteenth pair of 3 would bring it to 42 cards, past 40, so it is dropped.
            // Mine gets two bad quantities (4 and x) and one unknown code, then 13 × 3 + 1 = 40
            // cards exactly.
            string output = Run("deck new\nBig\nC\n" + Repeat(14, "01DE006\n3\n")
                + "deck add\nMine\nCODE9\n01DE012\n4\nnope\n01DE012\nx\n" + Repeat(13, "01DE006\n3\n") + "01PZ052\n1\nDemacia\nNoxus\n"
                + "deck\ndeck 3\nexit\n");
            Assert.Contains("Error: To much cards. Teriminating creation", output);
            Assert.Equal(2, output.Split("Error: Wrong quantity").Length - 1);
            Assert.Contains("Error: Card not existing", output);
            Assert.Contains("Number of decks: 4", output);
            // Each accepted line counts as its own entry, so 13 Vanguard lines plus Zap give 14
            // unique cards.
            Assert.Contains("Mine\n Deckcode: CODE9\n Number of unique cards: 14\n Regions: \n  - Demacia\n  - Noxus\n No recorde gmes yet!", output);
            Assert.Contains("12. 3 x Vanguard Sergeant (01DE006)\n13. 1 x Zap (01PZ052)", output);
        }

        [Fact]
        public void DeckDetailsShowTheDeck()
        {
            // deck 1 and deck info 2 show decks; 7 is past the end; x is not a number.
            string output = Run("deck 1\ndeck info 2\ndeck 7\ndeck info x\nexit\n");
            Assert.Contains("Best\n Deckcode: CODE2\n Number of unique cards: 2\n Regions: \n  - Noxus\n Winrate: 75% / 4 matches\n"
                + " Cards in the deck: \n\n0. 3 x Garen (01DE012)\n1. 2 x Zap (01PZ052)\n", output);
            Assert.Contains("New\n Deckcode: CODE3\n Number of unique cards: 0\n Regions: \n No recorde gmes yet!", output);
            Assert.Contains("Deck doesn't exist", output);
            Assert.Contains("Error: wrong deck position", output);
        }

        [Fact]
        public void DeckEditCountsGamesAndRefusesBelowZero()
        {
            // Edits New (0-0). win- and loss- at zero both fail. Then two wins, one win removed
            // and one loss added leave 1-1, which is 50% of 2 matches. The first exit leaves edit
            // mode and the second ends the program.
            string output = Run("deck edit 2\nwin-\nloss-\nwin+\nwin+\nwin-\nloss+\ninfo\nexit\nexit\n");
            Assert.Contains("What to edit: \nroot/deckedit: ", output);
            Assert.Equal(2, output.Split("Error: Wins alredy at 0").Length - 1);
            Assert.Contains("Winrate: 50% / 2 matches", output);
            Assert.Contains("root/deckedit: Exiting", output);
        }

        [Fact]
        public void DeckRemoveDropsOneDeck()
        {
            // Index 3 is out of range for three decks. Removing 0 moves Best to index 0.
            string output = Run("deck rem 3\ndeck remove 0\ndeck all\nexit\n");
            Assert.Contains("Error: wrong deck position", output);
            Assert.Contains("0 - Best", output);
            Assert.DoesNotContain("Seed", output);
        }

        [Fact]
        public void DeckFilesSaveAndLoad()
        {
            File.WriteAllText(Path.Combine(folder, "decks", "bad.json"), "{broken");
            // Loading mine brings the count back to 3 after one removal, so loading replaces the
            // list rather than adding to it. Exit then saves Seed back into def.json.
            string output = Run("deck save mine\ndeck rem 0\ndeck load mine\ndeck\ndeck load nope\ndeck load bad\nexit\n");
            Assert.Contains("Seed", ReadFile("decks/mine.json"));
            Assert.Contains("Number of decks: 3", output);
            Assert.Contains("File nope.json not found", output);
            Assert.Contains("File bad.json is not a deck file", output);
            Assert.Contains("Seed", ReadFile("decks/def.json"));
        }

        [Fact]
        public void ClearAndClsAreKnown()
        {
            // Expects two bare prompts for clear and cls, followed by "Unknown command" after the
            // third prompt.
            Assert.Contains("root:/\nroot:/\nroot:/Unknown command", Run("clear\ncls\nexit\n"));
        }

        [Fact]
        public void AboutNamesAuthorAndVersions()
        {
            string output = Run("about\nexit\n");
            // Checks the about text, including the program and game version lines.
            Assert.Contains("Lor deck monitor writen by Sam aka SamplerX\nVersion: 1.2.0\nLor Version: 4.3.0", output);
            Assert.Contains("My Github: https://github.com/SamplerX", output);
        }

        [Fact]
        public void JokesAnswer()
        {
            // Each of the four words is answered by a fixed reply on the prompt line.
            string output = Run("uwu\nowo\nligma\nliżma\nexit\n");
            Assert.Contains("root:/uwu\n", output);
            Assert.Contains("root:/owo\n", output);
            Assert.Contains("root:/lig ma ballz\n", output);
            Assert.Contains("root:/liżme jaja\n", output);
        }

        [Fact]
        public void AdminLoginNeedsThePassword()
        {
            // A wrong password returns to the root prompt. The right one grants access and
            // switches to the admin prompt.
            string output = Run("admin\nwrong\n" + Login + "logout\nexit\n");
            Assert.Contains("Enter Password: \nroot:/Enter Password: Acess granted\nadmin:/", output);
            // After logout, a root prompt appears again after the admin prompt.
            Assert.True(output.LastIndexOf("root:/") > output.IndexOf("admin:/"));
        }

        [Fact]
        public void AdminHelpListsTheAdminWords()
        {
            Assert.Contains("admin:/logout\ndebug\nhelp\nload\nexport\nupdate\nadmin:/", Run(Login + "help\nlogout\nexit\n"));
        }

        [Fact]
        public void AdminDebugCountsAllCards()
        {
            // Debug mode with load reads non-collectible cards too, giving 12 cards (11
            // collectible, 1 not), and card all then shows the collectible flag. Logging in again,
            // debug turns the mode off, and "y" logs out.
            string output = Run(Login + "debug\nn\nload\nlogout\ncard\ncard all\n" + Login + "debug\ny\nexit\n");
            Assert.Contains("Debug mode  = True\n Log Out? Y/N: admin:/", output);
            Assert.Contains("Number of cards: 12\nNumber of Collectibles: 11\nNumber of Non-collectibles: 1", output);
            Assert.Contains("0 - 01DE012, Garen, True\n1 - 01DE012T1, Garen, False", output);
            Assert.Contains("Debug mode  = False\n Log Out? Y/N: \nroot:/", output);
        }

        [Fact]
        public void AdminLoadKeepsCollectiblesOutOfDebug()
        {
            // The second load runs with debug turned off, so only the 11 collectibles remain.
            string output = Run(Login + "debug\nn\nload\ndebug\nn\nload\nlogout\ncard\nexit\n");
            Assert.Equal(2, output.Split("Loaded cards").Length - 1);
            Assert.Contains("Number of cards: 11", output);
        }

        [Fact]
        public void AdminExportWritesTheLoadedCards()
        {
            Run(Login + "export\nlogout\nexit\n");
            // Export writes the loaded cards. Without debug mode, the non-collectible card is not
            // among them.
            string cards = ReadFile("cards/sets-en.json");
            Assert.Contains("\"cardCode\":\"07IO004\"", cards);
            Assert.DoesNotContain("\"cardCode\":\"01DE012T1\"", cards);
        }

        [Fact]
        public void AdminUpdateRebuildsTheCardFile()
        {
            // Empties the card file so that any cards seen afterwards come from the update.
            File.WriteAllText(Path.Combine(folder, "cards", "sets-en.json"), "[]");
            string output = Run(Login + "update\nlogout\ncard\ncard all\nexit\n");
            Assert.Contains("admin:/Done", output);
            Assert.Contains("Number of cards: 11", output);
            Assert.DoesNotContain("01DE012T1", output);
            // The rebuilt card file must match the build output's copy exactly.
            Assert.Equal(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "cards", "sets-en.json")), ReadFile("cards/sets-en.json"));
        }
    }
}
