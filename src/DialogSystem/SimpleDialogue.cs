/*
 * Plays scripted dialogue. Start parses an embedded XML collection of decisions into Dialogue
 * objects, each holding speaker-prefixed lines and a map from choice labels to Decision objects.
 * LoadOne starts the ShowMessages coroutine, which types each line into a Text one character at a
 * time; for decisions with choices, it then fills the two choice labels and opens the decision.
 * Press picks the first or second response and plays its lines, then passes any command to
 * commandHandler or chains into the decision named by its continue element. The
 * messageSystemOccupied and decisionIsOpen flags keep Press inert while text is typing or no
 * choice is shown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using UnityEngine;
using UnityEngine.UI;

namespace DialogSystem
{
    public class SimpleDialogue : MonoBehaviour
    {
        /// <summary>
        /// Seconds waited after each typed character; a 20-character line with 0.05 here takes one
        /// second to type, followed by the fixed two-second pause in ShowMessages.
        /// </summary>
        public float dpc;
        public Text message;
        public Text choiceA;
        public Text choiceB;
        /// <summary>
        /// True only between ShowMessages showing the choice labels and Press consuming them.
        /// </summary>
        private bool decisionIsOpen;

        private static bool leftChosen;
        private static bool rightChosen;

        /// <summary>
        /// Parsed decisions in document order, so a Dialogue's position here is the index that
        /// LoadOne(int) and openDecision use.
        /// </summary>
        private List<Dialogue> dl = new List<Dialogue>();
        /// <summary>
        /// Holds the enumerator last built by LoadOne; LoadOne(string) starts whatever it holds
        /// after its search.
        /// </summary>
        private static IEnumerator MessageShower;
        /// <summary>
        /// Index into dl of the decision whose choices are showing; set together with
        /// decisionIsOpen.
        /// </summary>
        private int openDecision;
        private string responseLeft;
        private string responseRight;
        /// <summary>
        /// Set while ShowMessages is typing; Press refuses input until it clears.
        /// </summary>
        public bool messageSystemOccupied;

        public CommandHandler commandHandler;

        /// <summary>
        /// Assigned in Awake so other scripts can reach this component; if several exist, the last
        /// one to wake is kept.
        /// </summary>
        public static SimpleDialogue Instance;

        void Awake()
        {
            Instance = this;
        }

        void Start()
        {
            XmlDocument xml = new XmlDocument();
            // The constructors below read the name, hasChoice and identifier attributes directly,
            // so every decision and choice element needs them.
            xml.LoadXml(@"<?xml version=""1.0"" encoding=""utf-8""?>
<!DOCTYPE dialogueCollection [
<!ELEMENT dialogueCollection (decision)*>
<!ELEMENT decision (message|choice)*>
<!ATTLIST decision
hasChoice CDATA #REQUIRED
name ID #REQUIRED>
<!ELEMENT message (#PCDATA)>
<!ATTLIST message
name CDATA #REQUIRED>
<!ELEMENT choice (message|command|continue)*>
<!ATTLIST choice
identifier CDATA #REQUIRED>
<!ELEMENT command (#PCDATA)>
<!ELEMENT continue (#PCDATA)>
<!ATTLIST continue
id IDREF #REQUIRED>
]>
<dialogueCollection>
<decision name=""MomBreakfast1"" hasChoice=""true"">
<message name=""Mom"">Hey honey, how are you?</message>
<message name=""Mom"">Will you join me for breakfast today?</message>
<choice identifier=""Hi mom, sorry I'm busy today. Maybe next week."">
<message name=""Alex"">Hi mom, sorry I'm busy today.</message>
<message name=""Alex"">Maybe next week.</message>
<continue id=""MomBreakfast1_2""></continue>
</choice>
<choice identifier=""Oh hi! I didnt expect you to call. Must have forgotten to turn my phone off"">
<message name=""Alex"">Oh hi!</message>
<message name=""Alex"">I didnt expect you to call.</message>
<message name=""Alex"">Must have forgotten to turn my phone off...</message>
<continue id=""MomBreakfast1_1""></continue>
</choice>
</decision>
<decision name=""MomBreakfast1_1"" hasChoice=""true"">
<message name=""Mom"">How rude of you! Thats not how you talk to your mother! I havent seen you for a while.</message>
<message name=""Mom"">Come over for breakfast please.</message>
<message name=""Alex"">Alright, alright, Ill come by, but lets not talk about... you know what.</message>
<message name=""Mum"">Great! Im glad you changed your mind! Im really happy to see you.</message>
<message name=""Mum"">Do you want your pancakes with gummybears?</message>
<choice identifier=""Mum please, Im not eight anymore..."">
<message name=""Alex"">Mum please, Im not eight anymore...</message>
<message name=""Mum"">I love you, honey. See you later.</message>
<command>LoadFight</command>
</choice>
<choice identifier=""You know me too well."">
<message name=""Alex"">You know me too well.</message>
<message name=""Mum"">I love you, honey. See you later.</message>
<command>LoadFight</command>
</choice>
</decision>
<decision hasChoice=""true"" name=""MomBreakfast1_2"">
<message name=""Mom"">Oh but I've made your favourite pancakes!</message>
<message name=""Mom"">And I haven't seen you in a while.</message>
<message name=""Alex"">Alright, alright, Ill come by, but lets not talk about... you know what.</message>
<message name=""Mum"">Great! Im glad you changed your mind! Im really happy to see you.</message>
<message name=""Mum"">Do you want your pancakes with gummybears?</message>
<choice identifier=""Mum please, Im not eight anymore..."">
<message name=""Alex"">Mum please, Im not eight anymore...</message>
<message name=""Mum"">I love you, honey. See you later.</message>
<command>LoadFight</command>
</choice>
<choice identifier=""You know me too well."">
<message name=""Alex"">You know me too well.</message>
<message name=""Mum"">I love you, honey. See you later.</message>
<command>LoadFight</command>
</choice>
</decision>
<decision hasChoice=""true"" name=""IntroSentence"">
<message name=""Alex"">After they died home is not the same anymore...</message>
<message name=""Alex"">It starts when I try to get out of bed in the morning</message>
<message name=""Hint"">(use arrows and enter)</message>
<choice identifier=""Let's give it a  try"">
<message name=""Alex"">Yet I will give it a try</message>
<command>LoadFight</command>
</choice>
</decision>
<decision hasChoice=""false"" name=""Unknown1"">
<message name=""Alex"">Not now.</message>
</decision>
<decision hasChoice=""false"" name=""CatPlay"">
<message name=""Alex"">Also playing with my beloved Evelyn</message>
<message name =""Alex""> brings light into my life..</message>
<message name=""Hint"">(Use mouse. Inventory: right click)</message>
</decision>
<decision hasChoice=""false"" name=""Unknown2"">
<message name=""Alex"">I dont want to.</message>
</decision>
<decision hasChoice=""false"" name=""Unknown3"">
<message name=""Alex"">Cant reach it from here</message>
</decision>
<decision hasChoice=""false"" name=""WoolReact"">
<message name=""Alex"">That might come in handy.</message>
</decision>
<decision hasChoice=""false"" name=""TentactleReact"">
<message name=""Alex"">Oh... That...</message>
</decision>
<decision hasChoice=""false"" name=""CatReact"">
<message name=""Alex"">&lt;3 Kira is always there for me.</message>
</decision>
<decision hasChoice=""false"" name=""PizzaReact"">
<message name=""Alex"">When did I order this?</message>
</decision>
<decision hasChoice=""false"" name=""FlowerReact"">
<message name=""Alex"">Plastic flowers never die.</message>
</decision>
<decision hasChoice=""false"" name=""CloudReact"">
<message name=""Alex"">I should clean more often</message>
</decision>
<decision hasChoice=""false"" name=""PictureReact"">
<message name=""Alex"">&lt;3 The good old days... I miss him.</message>
</decision>
<decision hasChoice=""false"" name=""Credits"">
<message name=""This game was made for the Global Gamejam 2019 by""></message>
<message name=""Dana Miller"">Programmer</message>
<message name=""Robin Hart"">3D/2D Artist</message>
<message name=""Casey Stone"">3D Artist</message>
<message name=""Jordan Reed"">Programmer</message>
<message name=""Dana"">We wanted to show you way more of</message>
<message name=""Robin"">our main characters way, to make his</message>
<message name=""Casey"">home bright again. But...</message>
<message name=""Jordan"">too little time.. as always ;)</message>
<message name=""Music by"">Kevin MacLead (incompetech.com)</message>
</decision>
</dialogueCollection>
");

            // Only decision elements directly under the root are read; each becomes one Dialogue
            // appended in document order.
            foreach (XmlNode xmlNode in xml.SelectNodes("dialogueCollection/decision"))
            {
                dl.Add(new Dialogue(xmlNode));
            }
        }

        /// <summary>
        /// leftOne picks the first response and false picks the second; the right side is accepted
        /// only when the decision has more than one response, so a single-choice decision such as
        /// IntroSentence answers only to the left.
        /// </summary>
        public void Press(bool leftOne)
        {
            if (decisionIsOpen && !messageSystemOccupied && (leftOne || dl[openDecision].responses.Count > 1))
            {
                List<string> outputs = new List<string>();
                int i = 0;
                string fireIt = null;
                string addCont = null;
                // Walks responses in enumeration order, counting with i, the same order
                // ShowMessages used to fill choiceA and choiceB, so the shown label matches the
                // response played; for example, Press(false) skips i = 0 and takes the response at
                // i = 1.
                foreach (Decision dec in dl[openDecision].responses.Select(x => x.Value))
                {
                    if (leftOne && i == 0)
                    {
                        outputs = dec.messages;
                        fireIt = dec.command;
                        addCont = dec.cont;
                        break;
                    }
                    else if (!leftOne && i == 1)
                    {
                        outputs = dec.messages;
                        fireIt = dec.command;
                        addCont = dec.cont;
                        break;
                    }

                    i++;
                }

                // Passes hasChoice false, so a response never reopens choices itself; any
                // follow-up comes from its command or continue target.
                StartCoroutine(ShowMessages(outputs, false, 0, fireIt, addCont));
                // Closing the decision here keeps the same choice from being played twice.
                decisionIsOpen = false;
                choiceA.text = "";
                choiceB.text = "";
            }
        }

        /// <summary>
        /// Starts the decision at position index in dl, showing its choices afterwards if its
        /// hasChoice is true.
        /// </summary>
        public void LoadOne(int index)
        {
            leftChosen = false;
            rightChosen = false;

            MessageShower = ShowMessages(dl[index].messages, dl[index].hasChoice, index);
            StartCoroutine(MessageShower);
        }

        /// <summary>
        /// Finds the first Dialogue whose name matches by linear search, counting its position in i
        /// so ShowMessages can later read its responses by index; continue targets are resolved
        /// this way.
        /// </summary>
        public void LoadOne(string name)
        {
            leftChosen = false;
            rightChosen = false;

            int i = 0;
            foreach (Dialogue dialogue in dl)
            {
                if (dialogue.name == name)
                {
                    MessageShower = ShowMessages(dl[i].messages, dl[i].hasChoice, i);
                    break;
                }

                i++;
            }

            StartCoroutine(MessageShower);
        }

        /// <summary>
        /// Shows one line with no choices, command or continuation, so ShowMessages wipes it half a
        /// second after its two-second pause.
        /// </summary>
        public void ShowMessage(string message)
        {
            List<string> list = new List<string>();
            list.Add(message);
            StartCoroutine(ShowMessages(list, false));
        }

        /// <summary>
        /// Coroutine behind all output; index is read only when hasChoice is true, and runCommand
        /// and cont are supplied only by Press.
        /// </summary>
        IEnumerator ShowMessages(List<string> messages, bool hasChoice, int index = 0, string runCommand = null,
            string cont = null)
        {
            messageSystemOccupied = true;
            foreach (string mes in messages)
            {
                // The Text is cleared before every entry, even a null one, so only one line is
                // visible at a time.
                message.text = "";
                if (mes != null)
                {
                    // The line is trimmed, then appended one character per dpc seconds for a
                    // typewriter effect.
                    foreach (char character in mes.Trim().ToCharArray())
                    {
                        message.text += (character.ToString());
                        yield return new WaitForSeconds(dpc);
                    }

                    yield return new WaitForSeconds(2.0f);
                }
            }

            // Only the first two response keys get a label, matching the two positions Press can
            // pick.
            if (hasChoice)
            {
                int i = 0;
                foreach (string s in dl[index].responses.Keys)
                {
                    if (i == 0)
                    {
                        choiceA.text = (s);
                    }

                    if (i == 1)
                    {
                        choiceB.text = (s);
                    }

                    i++;
                }

                decisionIsOpen = true;
                openDecision = index;
            }

            // Cleared after the choices are set up but before any command or continuation runs, so
            // Press can act during these trailing steps.
            messageSystemOccupied = false;

            Debug.Log(runCommand);
            // Plain lines with nothing to follow are wiped after half a second; a choice, command
            // or continuation leaves the last line visible.
            if (cont == null && runCommand == null && !hasChoice)
            {
                yield return new WaitForSeconds(0.5f);
                message.text = "";
            }

            if (runCommand != null)
            {
                // The command name is passed on unchanged, for example LoadFight from the
                // breakfast choices.
                commandHandler.SendMessage(runCommand);
            }

            if (cont != null)
            {
                Debug.Log("Test");
                // Chains to the decision named by continue; for example, the busy reply in
                // MomBreakfast1 plays its two lines and then loads MomBreakfast1_2 by name.
                LoadOne(cont);
            }
        }
    }

    /// <summary>
    /// One decision element: its name, its speaker-prefixed lines and its choices keyed by their
    /// identifier text.
    /// </summary>
    public class Dialogue
    {
        public string name;
        public List<string> messages;
        public Dictionary<String, Decision> responses;
        /// <summary>
        /// Defaults to true; only an attribute value exactly equal to false turns it off, so False
        /// or any other value keeps choices on.
        /// </summary>
        public bool hasChoice = true;

        public Dialogue(XmlNode xmlNode)
        {
            name = xmlNode.Attributes["name"].Value;
            if (xmlNode.Attributes["hasChoice"].Value.Equals("false"))
            {
                this.hasChoice = false;
            }

            messages = new List<string>();
            responses = new Dictionary<String, Decision>();

            //Parsing the messages
            foreach (XmlNode message in xmlNode.SelectNodes("message"))
            {
                // Each line becomes "Speaker: text", with a literal backslash-n turned into a line
                // break and tabs removed; a message with empty text, like the first Credits entry,
                // still yields its speaker prefix.
                messages.Add(message.Attributes["name"].Value + ": " + message.InnerText.Replace("\\n", "\n").Replace("\t", ""));
            }

            //Parsing the choices
            foreach (XmlNode choice in xmlNode.SelectNodes("choice"))
            {
                // Dictionary.Add throws on a repeated key, so choices within one decision need
                // distinct identifier text.
                responses.Add(choice.Attributes["identifier"].Value, new Decision(choice));
            }
        }
    }

    /// <summary>
    /// One choice element: the lines it plays, an optional command and an optional continue target.
    /// </summary>
    public class Decision
    {
        /// <summary>
        /// Keeps the source node the other fields were read from.
        /// </summary>
        public XmlNode xml;
        public string identifier;
        public string command;
        public List<string> messages = new List<string>();
        public string cont;

        public Decision(XmlNode choice)
        {
            xml = choice;
            identifier = xml.Attributes["identifier"].InnerText;

            // With no command element, SelectSingleNode returns null and reading InnerText throws;
            // the catch leaves command null, which ShowMessages treats as no command.
            try
            {
                command = xml.SelectSingleNode("command").InnerText;
            }
            catch (Exception e)
            {
            }
            Debug.Log(command);


            foreach (XmlNode message in xml.SelectNodes("message"))
            {
                // Unlike Dialogue, these lines keep backslash-n sequences and tabs as written.
                messages.Add(message.Attributes["name"].Value + ": " + message.InnerText);
            }

            // Same pattern: with no continue element, cont stays null and nothing is chained.
            try
            {
                cont = xml.SelectSingleNode("continue").Attributes["id"].Value;
            }
            catch (Exception e)
            {
            }
        }
    }
}
