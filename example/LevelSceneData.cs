/*
 * Holds the raw data the level scenes are built from, in two tables read by LevelScene. Keys gives
 * one '|'-separated string per level, indexed by level minus one; after splitting, entry N-1
 * becomes the hidden-object name of "Object_N". Scripts lists the games that carry their own
 * script, and each entry chooses which object numbers that game gets and in what order. A game
 * with no entry gets every number whose key is not empty and no script. The two tables must agree:
 * each number in an entry's Objects must fall within that level's key count.
 */
using System;
using System.Linq;

/// <summary>
/// What the level scenes are built from: each controller's EnableCollider keys by object number
/// (key N-1 names "Object_N"; an empty key is a number the switch skips), and the game scripts with the
/// object numbers of their hiddenObjectsInThisGame in the order their Start translates them.
/// </summary>
public static class LevelSceneData
{
    /// <summary>
    /// Empty segments produced by "||" stay in the split array as empty keys, so later numbers keep
    /// their positions. For example, Level Six's "Jam Jar|||Dragonfly" leaves keys 34 and 35 empty,
    /// so "Dragonfly" is still Object_36. A game without a script skips those numbers and makes no
    /// object for them.
    /// </summary>
    public static readonly string[] Keys =
    {
        // Level One
        "Airplane|Head Statue|Boxing Glove|Ladybug|Kettle|Green Bottle|Electric Guitar|Desk Globe|Horse"
            + "|Turtle|Tulips|Cat|Mask|Milkshake|Sunglasses|Music Note|Open Sign|Iron|Typewriter|Letter|Pizza Slice"
            + "|Blue Bird|Clock|Windmill|Compass|Woman's Shoe|Clothespin|Old Phone|Red Lips|Painting|Treble Clef"
            + "|Rabbit Toy|Bell|Drum|Piano",
        // Level Two
        "Tea|Joystick|Red Car|Billiard Balls|Telescope|Flamingo|Blue Bottle|Dress|Accordion|Yo-Yo|Bowling Pin"
            + "|Umbrella|Key|Cow|Swans|Hand Fan|Sword|Bee|Glasses|Origami|Dog|Sneakers|Quill|Playstation|Horseshoe"
            + "|Bird|Rocket|Ferris Wheel|Rubik's Cube|Watch|Hat|Pinecone|Headphones|Heart|Frog|Wooden Giraffe"
            + "|One Way Sign",
        // Level Three
        "Avocado|Bicycle|Blender|Ladybug|Crown|Cake|Dolphin|Dynamite|Telescope|Bottle|Camera|Earth|Swim Ring"
            + "|Dress|Cash Register|Kiwi|Books|Arrow|Bird House|Lion|Leaf|Mask|Mouse Trap|Nautilus|Christmas Tree"
            + "|Dog|Rubber Stamp|Rooster|Radio|Chess Set|Clock|Snowboard|Coffee Cup|Paper Clip|Woman's Shoe"
            + "|License Plate|Trumpet|Paddle|Spur|Pyramid|White Umbrella|Pie",
        // Level Four
        "Rake|Avocado|Hot Air Balloon|Kendama|Joystick|Bottle|Tractor|Christmas Tree|Old Camera|Padlock"
            + "|Wrench|Dice|Cake|Crown|Desk Lamp|Chain|Tiger|Letter M|Coffee Grinder|Candle|Quill|Hourglass"
            + "|Propeller|Bird|Ski Sign|Flowers|Cooking Pot|Skis|Ice Cream|Brown Star|Saltshaker|Helmet|Snowman"
            + "|Clothes|Old Phone|Handbag|Traffic Cone|Trumpet|Fruit Basket",
        // Level Five
        "Shark|Red Toy Car|Beach Ball|Balloon|Ship Scale Model|Bicycle|Spilled Drink|Pink Flower|Fish|Seagull"
            + "|Electric Guitar|Powerboat|Bread|Kiwi|Book|Coconut|Compass|Ship's Wheel|Hand Fan|Leaf"
            + "|Rainbow Lollipop|Muffin|Sunglasses|Orange|Fishing Equipment|Swimfins|Dive Mask|Navigation Divider"
            + "|Anchor|Seashell|Grasshopper|Coffee Cup|Woman's Shoe|Surfboard|Lighthouse|Telescope|Cherries"
            + "|Ceiling Fan|Bottle of Wine|Cheese",
        // Level Six
        "Ship|Ladybug|Tea|Ice Cream|Seashell|Flowers|Bull's Head|Hand Print|Jacket|Christmas Tree|Carmine"
            + "|Playing Cards|Magazine|Cake|Crab|Butterfly|Leaf|Cat|Hannya Mask|Bear Rug|Mixer|Dog|Spider"
            + "|Fishing Rods|Horseshoe|Spilled Drink|Fish|Sledge|Clock|Skis|Clothes|Snowman|Jam Jar|||Dragonfly"
            + "|Wheel|Bird|Rabbit Toy|No Fishing Sign|Star",
        // Level Seven
        "Eiffel Tower|Van|Cocktail|Cutting Board|Orange Tree|Jukebox|Bottle|Golf Clubs|Gramophone|Harp"
            + "|Old Camera|Book|Baby Stroller|Plasma Ball|Cursor|Lava Lamp|Ruler|Sunglasses|Bow and Arrows"
            + "|Typewriter|Megaphone|Broom|Octopus|Origami|Gift||Bird|Roses|Clock|Skateboard|Shoes|Desk Lamp"
            + "|Candlestick|Scroll|Telescope|Djembe||Speaker|Giraffe|Crown",
        // Level Eight
        "Banjo|Yellow Plane Toy|Bonsai|Pumpkin|Barrel|Ship|Melon|Disco Ball|Binoculars|Green Bottle|Globe"
            + "|Lizard|Deer|Umbrella|Red Cocktail|Cursor|Lamp|Handcuffs|Cat Statue|Motorbike|Ant|Jacket|Eagle"
            + "|Dart Board|Penguin|Rifle|Clock|Axe|Hat|Skateboard|Plush Elephant|Screw|Candle|Cannon|Ceiling Fan"
            + "|Carabiner|Speaker|Shoes",
        // Level Nine
        "Clothes Hanger|Pineapple|Bicycle|Bonsai Tree|Moustache|Tea|Wooden Man|Green Bottle|Egg|Camera|Spoon"
            + "|Books|Horse|Donut|Bird House|Butterfly|Rainbow Lollipop|Glasses|UFO|NY|Earth|Radio|Antlers"
            + "|Rorschach Test|Chess Set|Alarm Clock|Anchor|Light Bulbs|Headphones|Arrows|Sun|Candlestick|Pharaoh"
            + "|Wooden Stars",
        // Level Ten
        "Number 2|Car|Banana|Tricycle|Billiard Balls|Shoes|Chocolate|Flowers|Bottle of Wine|Fife|Desk Globe"
            + "|Grapes|iPhone|Security Camera|Carmine|Padlock|Pegasus|Ship's Wheel|Beach Ball|Cat Statue|OK"
            + "|Scissors|City Map|Rolling Pin|Palm|Red Bell Pepper|Mushroom|Record|Reflector|Tennis Racket|Flag"
            + "|Clock|Ice Cream|Handbag|Cherries|Fan|Snake|Star"
    };

    /// <summary>
    /// Game must match the name of a GameObject field in the controller's games holder. An
    /// unmatched game falls back to the default tuple, whose Script and Objects are null. The order
    /// of Objects is kept as written, not sorted: for example, level one game5 gets 2, 10, then 6.
    /// The resulting GameObject[] goes into every array field of the script, in that order. Level
    /// nine's time attack takes 1 to 34 minus 11, 23 and 25, which gives 31 objects.
    /// </summary>
    public static readonly (int Level, string Game, Type Script, int[] Objects)[] Scripts =
    {
        (1, "game2", typeof(LevelOneGameTwo), new[] { 1, 5, 9, 16, 19, 20 }),
        (1, "game5", typeof(LevelOneGameFive), new[] { 2, 10, 6, 13, 14, 17, 18, 22, 25, 26, 28, 32 }),
        (9, "gameTA", typeof(LevelNineTimeAttack), Enumerable.Range(1, 34).Except(new[] { 11, 23, 25 }).ToArray()),
        (10, "game1", typeof(LevelTenGameOne), new[] { 1, 5, 10, 15 }),
        (10, "game4", typeof(LevelTenGameFour), new[] { 3, 7, 12, 13, 17, 22, 23, 27, 30, 32 }),
        (10, "game5", typeof(LevelTenGameFive), new[] { 4, 8, 23, 14, 18, 19, 22, 24, 27, 28, 29, 31 }),
    };
}
