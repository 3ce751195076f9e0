// Stand-in for the game's server: one in-memory world, seeded at start, that answers each .php
// path the scripts post to. Every reply is computed from the world and the request, and the change
// a reply reports is kept, so that later replies agree.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace GameServer
{
    /// <summary>
    /// Every call to Answer runs under one lock, so concurrent requests change the world one at a
    /// time. Version checks, login, password reminders and the boards need no account; every other
    /// page first finds the account by UserEmail and answers "no account" when none matches, and an
    /// unknown page gives null. Replies are key:value pairs joined by "|", with any "|" or ";" in a
    /// value turned into a space; fight lists end each entry with ";". Item, Fighter and Defence
    /// are plain records, and a fighter's slots 0 to 11 are inventory and 12 to 19 equipment, the
    /// only ones Totals counts.
    /// </summary>
    public class Item
    {
        public string Type = "blank", Value = "0", Rare = "0";
        public string[] Stats = { "blank", "blank", "blank", "blank", "blank" };
        public string[] Values = { "0", "0", "0", "0", "0" };

        public bool Empty => Value == "0";

        public static Item Make(string type, int value, int rare, params (string stat, int amount)[] stats)
        {
            Item item = new Item { Type = type, Value = value.ToString(), Rare = rare.ToString() };
            for (int i = 0; i < 5; i++)
            {
                item.Stats[i] = i < stats.Length ? stats[i].stat : string.Empty;
                item.Values[i] = i < stats.Length ? stats[i].amount.ToString() : string.Empty;
            }
            return item;
        }
    }

    public class Defence
    {
        public string Opponent, Level, DateTime, CoinsLost, Revenged = "0", DisplayName, Result = "lost";
    }

    public class Fighter
    {
        public int Id;
        public string Email, Password, Name, Character;
        public bool Monster;
        public int Level = 1, Rare, Role = 1, JustRegistered = 1, Tsl, ShowUpdates = 1, LevelsGained, FightId;
        public double Coins, Score, Energy, Potions, CoinsCollected;
        // strength, dexterity, intellect, focus, stamina, regen, agility, armor, resistance
        public double[] Stats = new double[9];
        public Item[] Slots = Enumerable.Range(0, 20).Select(_ => new Item()).ToArray();
        public List<Defence> Defences = new List<Defence>();
        public DateTime LastLogin = DateTime.MinValue;
        public Fighter Target;
        public bool Ranked;
    }

    public class World
    {
        public static readonly string[] StatNames = { "Strength", "Dexterity", "Intellect", "Focus", "Stamina", "Regen", "Agility", "Armor", "Resistance" };
        public static readonly string[] SlotNames = Enumerable.Range(1, 12).Select(i => "inventory" + i)
            .Concat(new[] { "helm", "chest", "legs", "shield", "ring", "belt", "boots", "weapon" }).ToArray();
        static readonly string[] ItemTypes = { "Helm", "Chest", "Legs", "Shield", "Ring", "Belt", "Boots", "Sword", "Axe", "Staff" };
        static readonly string[] Prizes = { "50", "25", "10", "Epic Item", "Epic Item", "Rare Item", "Rare Item", "Rare Item", "Rare Item", "Rare Item" };

        public string Version = "1.0", MaintenanceEta = string.Empty, MaintenanceMessage = string.Empty, CountryCode = "USD";
        public bool Maintenance;
        public readonly List<Fighter> Fighters = new List<Fighter>();
        int nextFightId = 1;
        readonly object gate = new object();

        public World()
        {
            Fighter hero = Add(new Fighter
            {
                Id = 1, Email = "player@example.com", Password = "secret", Name = "Hero", Character = "male1",
                Level = 5, Coins = 120, Score = 40, Energy = 5, Potions = 2, CoinsCollected = 60, LevelsGained = 2,
                Stats = new double[] { 5, 2, 3, 1, 5, 0, 0, 0, 0 },
            });
            hero.Slots[0] = Item.Make("Helm", 8, 1, ("Armor", 2));
            hero.Slots[1] = Item.Make("Sword", 20, 2, ("Strength", 2), ("Dexterity", 1));
            hero.Slots[2] = Item.Make("Ring", 12, 1, ("Focus", 1));
            hero.Slots[13] = Item.Make("Chest", 10, 1, ("Stamina", 2));
            Add(new Fighter { Id = 101, Name = "Monster", Character = "goblin", Monster = true, Level = 2, Coins = 8, Role = 1, Stats = new double[] { 3, 1, 0, 0, 3, 1, 1, 1, 0 } });
            Add(new Fighter { Id = 102, Name = "Monster", Character = "skeleton", Monster = true, Level = 4, Coins = 12, Role = 2, Stats = new double[] { 0, 0, 4, 2, 4, 1, 1, 0, 1 } });
            Add(new Fighter { Id = 103, Name = "Monster", Character = "dragon", Monster = true, Level = 6, Coins = 30, Rare = 3, Role = 1, Stats = new double[] { 5, 2, 0, 0, 5, 1, 1, 2, 1 } });
            Fighter brutus = Add(new Fighter { Id = 201, Email = "brutus@example.com", Password = "brutus", Name = "Brutus", Character = "male2", Level = 6, Coins = 300, Score = 80, CoinsCollected = 210, LevelsGained = 1, Stats = new double[] { 8, 3, 0, 0, 6, 1, 2, 2, 1 } });
            Fighter morgana = Add(new Fighter { Id = 202, Email = "morgana@example.com", Password = "morgana", Name = "Morgana", Character = "female1", Level = 4, Coins = 150, Score = 55, CoinsCollected = 90, LevelsGained = 3, Role = 2, Stats = new double[] { 0, 1, 7, 3, 4, 1, 1, 0, 2 } });
            Fighter sly = Add(new Fighter { Id = 203, Email = "sly@example.com", Password = "sly", Name = "Sly", Character = "male3", Level = 8, Coins = 500, Score = 120, CoinsCollected = 340, LevelsGained = 0, Stats = new double[] { 9, 5, 1, 1, 7, 2, 3, 2, 1 } });
            hero.Defences.Add(new Defence { Opponent = brutus.Id.ToString(), Level = "6", DateTime = "2026-12-13 18:40", CoinsLost = "12", DisplayName = "Brutus" });
            hero.Defences.Add(new Defence { Opponent = sly.Id.ToString(), Level = "8", DateTime = "2026-12-12 09:05", CoinsLost = "9", DisplayName = "Sly" });
            // An account that has just registered: level 1, no stats spent, no items, no name yet.
            Add(new Fighter { Id = 204, Email = "new@example.com", Password = "new", JustRegistered = 0 });
        }

        Fighter Add(Fighter f) { Fighters.Add(f); return f; }

        public Fighter Account(string email) =>
            Fighters.FirstOrDefault(f => f.Email != null && string.Equals(f.Email, email, StringComparison.OrdinalIgnoreCase));

        string MaintenanceFlag => Maintenance ? "1" : "0";
        static string N(double d) => d.ToString(CultureInfo.InvariantCulture);
        static string Clean(string s) => (s ?? string.Empty).Replace("|", " ").Replace(";", " ");
        static string Keyed(IEnumerable<(string key, string value)> pairs) => string.Join("|", pairs.Select(p => p.key + ":" + Clean(p.value)));
        static double Parse(string s) => double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out double d) ? d : 0;
        int FreeSlot(Fighter f) => Array.FindIndex(f.Slots, 0, 12, s => s.Empty);

        /// <summary>Answers one posted path ("unitymmlogin.php"), or null where there is no such page.</summary>
        public string Answer(string page, IReadOnlyDictionary<string, string> form)
        {
            string F(string key) => form.TryGetValue(key, out string v) ? v : string.Empty;
            lock (gate)
            {
                if (page == "unitymmcheckversion.php") return CheckVersion(F("version"));
                if (page == "unitymmlogin.php")
                {
                    Fighter f = Account(F("Email"));
                    return f != null && f.Password == F("Password") ? "login-is-SuccessFul" : "login-failed";
                }
                if (page == "unitymmforgot.php") return Account(F("UserEmail")) != null ? "sent" : "not found";
                if (page == "unitymmleaderboards.php") return Leaderboards();
                Fighter me = Account(F("UserEmail"));
                if (me == null) return "no account";
                switch (page)
                {
                    case "unitymmgamedata.php": return GameData(me);
                    case "unitymmfightresumes.php": return me.FightId != 0 && F("fightid") == me.FightId.ToString() ? Opponent(me, true) : "no fight";
                    case "unitymmupgrade.php": return Upgrade(me, F);
                    case "unitymmupgradelevel.php": return UpgradeLevel(me);
                    case "unitymmgetfights.php": return Fights(me);
                    case "unitymmgetrankedfights.php": return RankedFights(me);
                    case "unitymmfight.php": return StartFight(me, Target(F("targetfightid"), true), false, null);
                    case "unitymmfightranked.php": return StartFight(me, Target(F("targetfightid"), false), true, null);
                    case "unitymmrevenge.php": return Revenge(me, F("defense"));
                    case "unitymmfightusepotion.php":
                    case "unitymmfightusepotionranked.php":
                        if (me.Potions < 1) return "no potions";
                        me.Potions--;
                        return "use_potion";
                    case "unitymmfightwinner.php": return Winner(me);
                    case "unitymmcashnotitem.php": return CashNotItem(me, F("currentitem"));
                    case "unitymmfightdefeat.php":
                        EndFight(me);
                        return MaintenanceFlag;
                    case "unitymmfightwinnerranked.php": return WinnerRanked(me);
                    case "unitymmfightdefeatranked.php": return DefeatRanked(me);
                    case "unitymmvideowatched.php":
                        me.Energy += 10;
                        return N(me.Energy);
                    case "unitymmchangename.php": return ChangeName(me, F("NewName"), F("Character"));
                    case "unitymmsellitems.php": return Sell(me, F("inventory"));
                    case "unitymmboughtitem.php": return BuyItem(me, F("item"));
                    case "unitymmboughtcoins.php": return BuyCoins(me, F("item"));
                    case "unitymmequip.php": return Equip(me, F("inventory"), F("slot"));
                    case "unitymmandtsl.php": return Tsl(me);
                    default: return null;
                }
            }
        }

        string CheckVersion(string version) => Keyed(new[]
        {
            ("maintenance", MaintenanceFlag), ("eta", MaintenanceEta), ("message", MaintenanceMessage),
            ("version", version == Version ? Version : "wrong"),
        });

        double[] Totals(Fighter f)
        {
            double[] totals = new double[9];
            foreach (Item item in f.Slots.Skip(12))
                for (int i = 0; i < 5; i++)
                {
                    int stat = Array.FindIndex(StatNames, n => string.Equals(n, item.Stats[i], StringComparison.OrdinalIgnoreCase));
                    if (stat >= 0) totals[stat] += Parse(item.Values[i]);
                }
            return totals;
        }

        IEnumerable<(string, string)> TotalsBlock(Fighter f)
        {
            double[] totals = Totals(f);
            for (int i = 0; i < 9; i++) yield return ("total" + StatNames[i].ToLowerInvariant(), N(totals[i]));
            yield return ("totalattributes", N(totals.Sum()));
        }

        IEnumerable<(string, string)> DefenceBlock(Fighter f, bool withResult)
        {
            for (int d = 0; d < 2; d++)
            {
                Defence def = f.Defences.Count > d ? f.Defences[d] : new Defence { Opponent = "blank", Level = "blank", DateTime = "blank", CoinsLost = "blank", Revenged = "1", DisplayName = "blank", Result = "blank" };
                string n = d == 0 ? string.Empty : "2";
                yield return ("opponent" + n, def.Opponent);
                yield return ("opponentlevel" + n, def.Level);
                if (withResult) yield return ("result" + n, def.Result);
                yield return ("datetime" + n, def.DateTime);
                yield return ("coinslost" + n, def.CoinsLost);
                yield return ("revenged" + n, def.Revenged);
                yield return ("opponentdisplayname" + n, def.DisplayName);
            }
        }

        // The shop's items change each day: a white one with one stat and a green one with two.
        Item ShopItem(Fighter f, int rare)
        {
            System.Random roll = new System.Random(DateTime.Today.DayOfYear * 7 + rare);
            string type = ItemTypes[roll.Next(ItemTypes.Length)];
            var stats = Enumerable.Range(0, rare).Select(_ => (StatNames[roll.Next(9)], f.Level * rare / 2 + 1)).ToArray();
            return Item.Make(type, f.Level * rare * 5, rare, stats);
        }

        string GameData(Fighter me)
        {
            bool firstLogin = me.LastLogin.Date != DateTime.Today;
            if (firstLogin) { me.Energy += 10; me.LastLogin = DateTime.Now; }
            var pairs = new List<(string, string)>
            {
                ("displayname", me.Name), ("character", me.Character), ("score", N(me.Score)), ("level", me.Level.ToString()),
                ("coins", N(me.Coins)), ("coinvalue", "1"), ("attributes", N(me.Stats.Sum())),
            };
            for (int i = 0; i < 9; i++) pairs.Add((StatNames[i].ToLowerInvariant(), N(me.Stats[i])));
            pairs.Add(("potions", N(me.Potions)));
            pairs.Add(("fightid", me.FightId.ToString()));
            pairs.Add(("energy", N(me.Energy)));
            pairs.Add(("firstlogin", firstLogin ? "1" : "0"));
            pairs.Add(("justregistered", me.JustRegistered.ToString()));
            for (int s = 0; s < 20; s++)
            {
                Item item = me.Slots[s];
                string slot = SlotNames[s];
                pairs.Add((slot + "type", item.Type));
                pairs.Add((slot + "itemvalue", item.Value));
                pairs.Add((slot + "itemrare", item.Rare));
                for (int i = 0; i < 5; i++) { pairs.Add((slot + "stat" + (i + 1), item.Stats[i])); pairs.Add((slot + "value" + (i + 1), item.Values[i])); }
            }
            pairs.AddRange(TotalsBlock(me));
            foreach (var (color, rare) in new[] { ("white", 1), ("green", 2) })
            {
                Item item = ShopItem(me, rare);
                pairs.Add((color + "itemslot", item.Type));
                pairs.Add((color + "itemvalue", item.Value));
                pairs.Add((color + "mrare", item.Rare));
                for (int i = 0; i < rare; i++) { pairs.Add((color + "stat" + (i + 1), item.Stats[i])); pairs.Add((color + "value" + (i + 1), item.Values[i])); }
            }
            pairs.AddRange(DefenceBlock(me, false));
            pairs.Add(("tsl", me.Tsl.ToString()));
            pairs.Add(("showupdates", me.ShowUpdates.ToString()));
            pairs.Add(("apkrelease", Version));
            pairs.Add(("updatestext", "Version " + Version + ": ranked fights, leaderboards and the level 10 bonus."));
            me.ShowUpdates = 0;
            return Keyed(pairs);
        }

        Fighter Target(string id, bool monstersToo) =>
            Fighters.FirstOrDefault(f => f.Id.ToString() == id && (monstersToo || !f.Monster));

        // A monster's coins, or a tenth of another player's; nothing in a ranked fight.
        static double CoinsWinnable(Fighter target) => target.Monster ? target.Coins : Math.Floor(target.Coins / 10);
        double Winnable(Fighter me) => me.Ranked ? 0 : CoinsWinnable(me.Target);

        string Opponent(Fighter me, bool withRanked)
        {
            Fighter t = me.Target;
            var pairs = new List<(string, string)> { ("mname", t.Name) };
            if (withRanked) pairs.Add(("mranked", me.Ranked ? "1" : "0"));
            pairs.Add(("mcharacter", t.Character));
            pairs.Add(("mlevel", t.Level.ToString()));
            pairs.Add(("mrare", t.Rare.ToString()));
            pairs.Add(("mcoinswinnable", N(Winnable(me))));
            pairs.Add(("mrole", t.Role.ToString()));
            for (int i = 0; i < 9; i++) pairs.Add(("m" + StatNames[i].ToLowerInvariant(), N(t.Stats[i])));
            return Keyed(pairs);
        }

        string StartFight(Fighter me, Fighter target, bool ranked, Defence revenge)
        {
            if (me.Energy < 1) return "no energy";
            if (target == null || target == me) return "no target";
            me.Energy--;
            me.FightId = nextFightId++;
            me.Target = target;
            me.Ranked = ranked;
            if (revenge != null) revenge.Revenged = "1";
            return Opponent(me, false) + "|" + Keyed(DefenceBlock(me, revenge != null)) + "|maintenance:" + MaintenanceFlag;
        }

        string Revenge(Fighter me, string defense)
        {
            int d = defense == "2" ? 1 : 0;
            if (me.Defences.Count <= d) return "no defence";
            Defence def = me.Defences[d];
            return StartFight(me, Target(def.Opponent, false), false, def);
        }

        // A player is listed as an opponent and on the boards once a name is chosen (JustRegistered 1).
        IEnumerable<Fighter> Listed => Fighters.Where(f => f.JustRegistered == 1);

        string Fights(Fighter me)
        {
            return string.Concat(Listed.Where(f => f != me && (f.Monster || Math.Abs(f.Level - me.Level) <= 5)).Select(f =>
                Keyed(new[]
                {
                    ("targets_id", f.Id.ToString()), ("targets_displayname", f.Monster ? string.Empty : f.Name),
                    ("targets_npcname", f.Monster ? "Monster" : string.Empty), ("targets_level", f.Level.ToString()),
                    ("targets_rare", f.Rare.ToString()), ("targets_coins", N(CoinsWinnable(f))),
                    ("players_coins", N(me.Coins)),
                }) + ";"));
        }

        string RankedFights(Fighter me) => string.Concat(Listed.Where(f => f != me && !f.Monster).Select(f =>
            Keyed(new[] { ("targets_id", f.Id.ToString()), ("targets_displayname", f.Name), ("targets_level", f.Level.ToString()), ("targets_score", N(f.Score)) }) + ";"));

        void EndFight(Fighter me) { me.FightId = 0; me.Target = null; }

        string Winner(Fighter me)
        {
            if (me.FightId == 0 || me.Ranked) return "no fight";
            Fighter t = me.Target;
            double won = Winnable(me);
            int free = FreeSlot(me);
            EndFight(me);
            if (t.Rare > 0 && free >= 0)
            {
                System.Random roll = new System.Random();
                var stats = Enumerable.Range(0, t.Rare).Select(_ => (StatNames[roll.Next(9)], t.Level)).ToArray();
                Item item = me.Slots[free] = Item.Make(ItemTypes[roll.Next(ItemTypes.Length)], (int)won, t.Rare, stats);
                var pairs = new List<(string, string)> { ("itemslot", SlotNames[free]), ("type", item.Type), ("itemvalue", item.Value), ("mrare", item.Rare) };
                for (int i = 0; i < 5; i++) pairs.Add(("stat" + (i + 1), item.Stats[i]));
                for (int i = 0; i < 5; i++) pairs.Add(("value" + (i + 1), item.Values[i]));
                return Keyed(pairs);
            }
            me.Coins += won;
            me.CoinsCollected += won;
            if (!t.Monster) t.Coins -= won;
            return "no item available";
        }

        string CashNotItem(Fighter me, string slot)
        {
            int s = Array.IndexOf(SlotNames, slot);
            if (s < 0 || s >= 12 || me.Slots[s].Empty) return "no item";
            double value = Parse(me.Slots[s].Value);
            me.Slots[s] = new Item();
            me.Coins += value;
            me.CoinsCollected += value;
            return MaintenanceFlag;
        }

        string WinnerRanked(Fighter me)
        {
            if (me.FightId == 0 || !me.Ranked) return "0";
            double points = 5 + Math.Floor(me.Level / 2.0) + Math.Max(0, me.Target.Level - me.Level) * 2;
            me.Score += points;
            EndFight(me);
            return N(points);
        }

        string DefeatRanked(Fighter me)
        {
            double loss = Math.Min(5, me.Score);
            me.Score -= loss;
            EndFight(me);
            return "maintenance:" + MaintenanceFlag + "|scorechange:" + N(loss);
        }

        string Upgrade(Fighter me, Func<string, string> f)
        {
            double[] stats = StatNames.Select(n => Parse(f("temp" + n.ToLowerInvariant()))).ToArray();
            me.Stats = stats;
            return "upgradeisago";
        }

        static double LevelCost(double level) => Math.Floor(level * ((level - 1) * ((1 / level) + 0.5)) + 5);

        string UpgradeLevel(Fighter me)
        {
            double cost = LevelCost(me.Level);
            if (me.Coins < cost) return "not enough coins";
            me.Coins -= cost;
            me.Level++;
            me.LevelsGained++;
            return "levelisago";
        }

        string ChangeName(Fighter me, string name, string character)
        {
            if (name.Length == 0 || name != Clean(name)) return "Name Not Allowed";
            if (Fighters.Any(f => f != me && !f.Monster && string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase))) return "Name Taken";
            me.Name = name;
            if (character.Length > 0) { me.Character = character; me.JustRegistered = 1; }
            return "Name Updated";
        }

        string Sell(Fighter me, string inventory)
        {
            IEnumerable<int> slots = inventory == "all" ? Enumerable.Range(0, 12) : new[] { Array.IndexOf(SlotNames, inventory) }.Where(s => s >= 0 && s < 12);
            double value = 0;
            foreach (int s in slots) { value += Parse(me.Slots[s].Value); me.Slots[s] = new Item(); }
            me.Coins += value;
            return N(value);
        }

        string BuyItem(Fighter me, string item)
        {
            double price = item == "potion" ? 10 : item == "potionbundle" ? 40 : item == "white" ? 100 : item == "green" ? 250 : item == "reset" ? me.Level : -1;
            if (price < 0) return "response:unknown item|slot:";
            if (me.Coins < price) return "response:not enough coins|slot:";
            string slot = string.Empty;
            if (item == "white" || item == "green")
            {
                int free = FreeSlot(me);
                if (free < 0) return "response:no spaces|slot:";
                me.Slots[free] = ShopItem(me, item == "white" ? 1 : 2);
                slot = SlotNames[free];
            }
            if (item == "potion") me.Potions += 1;
            if (item == "potionbundle") me.Potions += 5;
            if (item == "reset") me.Stats = new double[] { 3, 0, 3, 0, 4, 0, 0, 0, 0 };
            me.Coins -= price;
            return "response:purchase successful|slot:" + slot;
        }

        string BuyCoins(Fighter me, string item)
        {
            if (!new[] { "100coins", "500coins", "1000coins", "5000coins", "10000coins" }.Contains(item)) return "response:unknown item|slot:";
            me.Coins += Parse(item.Replace("coins", string.Empty));
            return "response:purchase successful|slot:";
        }

        string Equip(Fighter me, string inventory, string slot)
        {
            int from = Array.IndexOf(SlotNames, inventory), to = Array.IndexOf(SlotNames, slot);
            if (from < 0 || from >= 12 || to < 12) return "wrong slot";
            (me.Slots[from], me.Slots[to]) = (me.Slots[to], me.Slots[from]);
            return Keyed(TotalsBlock(me)) + "|maintenance:" + MaintenanceFlag;
        }

        string Tsl(Fighter me)
        {
            int free = FreeSlot(me);
            if (me.Level < 10 || me.Tsl == 1 || free < 0) return "do not award";
            me.Tsl = 1;
            me.Slots[free] = Item.Make("Shield", 10, 5, ("Stamina", 5), ("Regen", 5), ("Agility", 5), ("Armor", 5), ("Resistance", 5));
            return SlotNames[free];
        }

        string Leaderboards()
        {
            var players = Listed.Where(f => !f.Monster).ToList();
            var pairs = new List<(string, string)>();
            void Board(string prefix, string valueKey, Func<Fighter, double> value)
            {
                var ranked = players.OrderByDescending(value).ToList();
                for (int r = 0; r < 10; r++)
                {
                    Fighter f = r < ranked.Count ? ranked[r] : null;
                    pairs.Add((prefix + "displayname" + (r + 1), f?.Name ?? string.Empty));
                    pairs.Add((valueKey + (r + 1), f == null ? string.Empty : N(value(f))));
                    pairs.Add((prefix + "prize" + (r + 1), f == null ? string.Empty : Prizes[r]));
                }
            }
            Board("toplevel", "toplevellevel", f => f.Level);
            Board("toplevelincrease", "toplevelincreaselevel", f => f.LevelsGained);
            Board("topcoins", "topcoins", f => f.Coins);
            Board("topcoinscollected", "topcoinscollected", f => f.CoinsCollected);
            Board("topscore", "topscore", f => f.Score);
            pairs.Add(("countrycode", CountryCode));
            return Keyed(pairs);
        }
    }
}
