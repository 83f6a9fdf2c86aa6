/*
 * Holds the Zone 1 intro and tutorial dialogue: four Text boxes, the lines as strings each paired
 * with a completion flag, and per-section counters. Awake writes the lines and OnEnable keeps the
 * first instance in _Script; this class itself never changes the flags, counters or text boxes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using TMPro;
using Dratelin_Network.Utility;

namespace IxvaVo
{
    public class Zone1_Intro_DialogueTemplate : MonoBehaviour
    {
        #region [---REF---]
        public static Zone1_Intro_DialogueTemplate _Script;

        /// <summary>
        /// Text boxes assigned in the inspector; nothing in this class writes to them.
        /// </summary>
        public Text DialogueText_Box1;
        public Text DialogueText_Box2;
        public Text DialogueText_Box3;
        public Text DialogueText_Box4;

        #region [--Angel-S--]
        /// <summary>
        /// Not filled by Awake, unlike the single-line fields below.
        /// </summary>
        public string[] Sentence;
        // Instruction: (use wasd to move around)
        public int MovementIntruction_Count;
        public string MovementInstruction1;
        public bool MovementInstruction1_Complete;
        public string MovementInstruction2;
        public bool MovementInstruction2_Complete;
        public string MovementInstruction3;
        public bool MovementInstruction3_Complete;
        public string MovementInstruction4;
        public bool MovementInstruction4_Complete;

        public int Angel_dialogueLineCount;
        /// <summary>
        /// One flag for the whole Angel set, alongside the four per-line flags.
        /// </summary>
        public bool AngelInstructions_Complete;

        public string AngelInstruction1;
        public bool AngelInstruction1_Complete;
        public string AngelInstruction2;
        public bool AngelInstruction2_Complete;
        public string AngelInstruction3;
        public bool AngelInstruction3_Complete;
        public string AngelInstruction4;
        public bool AngelInstruction4_Complete;
        #endregion

        #region [--ParakaSai-S--]
        public int GuardianEmberTextLine_Count;
        /// <summary>
        /// Section-wide flag beside the eight per-line flags; Awake fills lines one to seven, so
        /// GuardianEmber_TutorialText8 keeps its inspector value.
        /// </summary>
        public bool GuardianEmber_DialogueComplete;

        public string GuardianEmber_TutorialText1;
        public bool GuardianEmber_TutorialText1_Complete;
        public string GuardianEmber_TutorialText2;
        public bool GuardianEmber_TutorialText2_Complete;
        public string GuardianEmber_TutorialText3;
        public bool GuardianEmber_TutorialText3_Complete;
        public string GuardianEmber_TutorialText4;
        public bool GuardianEmber_TutorialText4_Complete;
        public string GuardianEmber_TutorialText5;
        public bool GuardianEmber_TutorialText5_Complete;
        public string GuardianEmber_TutorialText6;
        public bool GuardianEmber_TutorialText6_Complete;
        public string GuardianEmber_TutorialText7;
        public bool GuardianEmber_TutorialText7_Complete;
        public string GuardianEmber_TutorialText8;
        public bool GuardianEmber_TutorialText8_Complete;

        /// <summary>
        /// Inventory tutorial group: a counter and four lines with flags, the lines all filled by
        /// Awake.
        /// </summary>
        public int inventoryTutorialDialogueCount;
        public string Inventory_Tutorial_Text1;
        public bool Inventory_Tutorial_Text1_Complete;
        public string Inventory_Tutorial_Text2;
        public bool Inventory_Tutorial_Text2_Complete;
        public string Inventory_Tutorial_Text3;
        public bool Inventory_Tutorial_Text3_Complete;
        public string Inventory_Tutorial_Text4;
        public bool Inventory_Tutorial_Text4_Complete;

        /// <summary>
        /// Damage tutorial group of two lines, both filled by Awake.
        /// </summary>
        public int DamageTutorial_Count;
        public string Damage_TutorialText1;
        public bool Damage_TutorialText1_Complete;
        public string Damage_TutorialText2;
        public bool Damage_TutorialText2_Complete;
        #endregion


        #region [---OTHER---]
        public bool textLineTypingComplete;
        #endregion

        #endregion

        #region [---MONOVII---]
        /// <summary>
        /// As in UiManager, a second instance destroys itself and does not take its place.
        /// </summary>
        void OnEnable()
        {
            if (_Script == null)
            {
                _Script = this;
            }
            else if (_Script != this)
            {
                Destroy(this);
            }
        }
        /// <summary>
        /// Awake runs before OnEnable, so even a duplicate that destroys itself fills its strings
        /// first. Every assignment overwrites what the inspector holds, so wording has to be
        /// changed here, not on the component.
        /// </summary>
        void Awake()
        {
            // Intro

            MovementInstruction1 = "Use WASD to move and your Mouse to Look around.";
            // Fragments are joined with single spaces; dropping one runs two words together in the
            // shown text.
            MovementInstruction2 = "Excellent!" + " " + 
                "If You click [Escape] you will find ways to adjust" + " " + "yourself to this world!";
            MovementInstruction3 = "Now that you know how to move and look around." +" " +"Try going to" +" " + 
                "your spawner, I'm sure she's waiting to greet you!";
            MovementInstruction4 = "To Jump [SpaceBar].";

            AngelInstruction1 = "Welcome To The Astral Plane young spirit.";
            AngelInstruction2 = "Your spawning has a great purpose, which is to increase the population" + " " +
                "of those existing on the lower plane. ";
            AngelInstruction3 = "In Order to pass through this realm, you must complete few challenges." + " " +
                "Are you ready?";
            AngelInstruction4 = "Great!" + " " + "Now I shall manifest the key to the gates. Good Luck!";


            // Parakasai
            GuardianEmber_TutorialText1 = "Hi There Young Spirit";
            GuardianEmber_TutorialText2 = "I am Garyx, The Guardian Angel of Flames";
            GuardianEmber_TutorialText3 = "I will assit you with power-ups and new vessels.";
            GuardianEmber_TutorialText4 = "If you retrieve an ember from below!";
            GuardianEmber_TutorialText5 = "You are back! Now, let me see the tressure!...";
            GuardianEmber_TutorialText6 = "Splended! Every living spirit has its own dimesion for storing any item, an INVENTORY." +
                " It's automatic, all you have to is think about it and BOOM!...";
            // These two parts are joined with no space, so the text reads spirit...Keep.
            GuardianEmber_TutorialText7 = "You are one smart little spirit" +
                "...Keep listening to your inner voice and you shall never go astray";
            Inventory_Tutorial_Text1 = "Click the 'I' button on your keyboard to find out where you kept the" + " " + "tressure.";
            // The 20-item limit is only wording; nothing in this class enforces it.
            Inventory_Tutorial_Text2 = "That is your inventory."
                + " " + "You can only keep 20 items in it, the item's size does not matter.";
            Inventory_Tutorial_Text3 = "You are soul-bound to your inventory and the weight of the item within it" + " " + "adds on to your own weight.";
            Inventory_Tutorial_Text4 = "Remember 'I' is for Inventory. Now, Click 'I' to close your inventory.";

            Damage_TutorialText1 = "Yey!"+" "+"You've taken your very first leap!"+" "+ 
                "However,"+" "+"you've also taken a decent amount of fall damage!"+" "+
                "Sadly, getting damaged is not a good thing.";
            // The health bar behaviour described here is only text and is not carried out by this
            // class.
            Damage_TutorialText2 = "If your healthbar, which is at the top left drops to zero Deva will" +" "+"have to reset and respawn you."
                +" "+"Please be careful, I dont think this place is safe.";
        }
        #endregion
    }
}
