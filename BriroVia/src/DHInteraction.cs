/*
 * Holds one interaction rule read from a property-list dictionary: the action name, the type or
 * object it applies to, states to check, and flags for subject, moving, collision, continuous and
 * place. DummyInteraction puts just an action name in a dictionary and passes it through the same
 * constructor.
 */
using System;
using Claunia.PropertyList;
using ExtensionMethods;

namespace BriroVia
{
    public class DHInteraction
    {
        public String Action { get; private set; }
        public String For_type { get; private set; }
        public String For_object { get; private set; }
        public bool Subject { get; set; }
        public bool Moving { get; set; }
        public bool Always { get; set; }
        public bool Placing { get; set; }
        public bool Continuous { get; set; }
        public bool Collision { get; set; }
        public String Check_state { get; private set; }
        public String Check_position_state { get; private set; }
        
        public DHInteraction(NSDictionary dict)
        {
            this.Action = dict.ObjectForKey("action").ToString();
            this.Subject = dict.ObjectForKey("subject").BoolValue();
            this.Moving = dict.ObjectForKey("moving").BoolValue();
            this.Collision = dict.ObjectForKey("collision").BoolValue();
            this.Continuous = dict.ObjectForKey("continuous").BoolValue();
            // The plist key is "place"; Always has no key here, so it stays false unless set
            // afterwards.
            this.Placing = dict.ObjectForKey("place").BoolValue();
            this.For_type = dict.ObjectForKey("for_type").ToString();
            this.For_object = dict.ObjectForKey("for_object").ToString();
            this.Check_state = dict.ObjectForKey("check_state").ToString();
            this.Check_position_state = dict.ObjectForKey("check_position_state").ToString();

        }

        public static DHInteraction DummyInteraction(String action)
        {
            NSDictionary dict = new NSDictionary();
            dict["action"] = NSObject.Wrap(action);
            DHInteraction it = new DHInteraction(dict);

            return it;
        }
    }
}
