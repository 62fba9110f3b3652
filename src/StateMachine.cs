/*
 * Drives the wizard's page navigation: each States value indexes a shared array of page forms, and
 * StateTable lists the allowed moves between states with the window title to show after each move.
 * Setting State first creates the target page if it does not exist yet, then treats Start and
 * Close specially and otherwise moves only along a matching table entry. Pages are built once and
 * reused, so values typed on a page remain when the user returns to it. Requests with no matching
 * entry leave the state and the shown form unchanged without any error.
 */
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;

namespace EmailWizard
{
    public class StateMachine
    {
        /// <summary>
        /// Values double as indexes into StateForms, whose length is TooManyAccounts + 1 (17); a
        /// value added after TooManyAccounts also needs that size expression changed.
        /// </summary>
        public enum States
        {
            Start = 0,
            MSN = 1,
            Yahoo = 2,
            AOL = 3,
            Other = 4,
            OtherNon20_1 = 5,
            OtherNon20_2 = 6,
            OtherAdv_1 = 7,
            OtherAdv_2 = 8,
            ActiveSync = 9,
            YahooTerms = 10,
            YahooAccess = 11,
            AOLTerms = 12,
            AOLSetupComplete = 13,
            SetupComplete = 14,
            Close = 15,
            TooManyAccounts = 16
        };
        /// <summary>
        /// Not initialised, so it starts as Start (0) while the initial form is showing.
        /// </summary>
        protected States currentState;
        protected Form    currentForm;
        /// <summary>
        /// Kept apart from StateForms; only the Start transition shows it.
        /// </summary>
        protected Form    initialForm;

        public StateMachine(Form InitialForm)
        {
            initialForm = currentForm = InitialForm;
        }

        /// <summary>
        /// Builds a page only on its first request and reuses it after; Close and ActiveSync get no
        /// form, and Start has no case so its slot stays null.
        /// </summary>
        public void InitStates(States nextState)
        {
            if (StateForms[(int)nextState] == null)
            {
                switch (nextState)
                {
                    case States.Close:
                    case States.ActiveSync:
                        break;
                    case States.Yahoo:
                        StateForms[(int)States.Yahoo] = new PortalBranding();
                        break;
                    case States.AOL:
                        StateForms[(int)States.AOL] = new AOLBranding();
                        break;
                    case States.Other:
                        StateForms[(int)States.Other] = new OtherEmails();
                        break;
                    case States.OtherNon20_1:
                        StateForms[(int)States.OtherNon20_1] = new OtherEmail2();
                        break;
                    case States.OtherNon20_2:
                        StateForms[(int)States.OtherNon20_2] = new OtherEmail3();
                        break;
                    case States.OtherAdv_1:
                        StateForms[(int)States.OtherAdv_1] = new OtherAdv1();
                        break;
                    case States.OtherAdv_2:
                        StateForms[(int)States.OtherAdv_2] = new OtherAdv2();
                        break;
                    case States.YahooTerms:
                        StateForms[(int)States.YahooTerms] = new YahooTerms();
                        break;
                    case States.YahooAccess:
                        StateForms[(int)States.YahooAccess] = new YahooAccess();
                        break;
                    case States.AOLTerms:
                        StateForms[(int)States.AOLTerms] = new AOLTerms();
                        break;
                    case States.AOLSetupComplete:
                        StateForms[(int)States.AOLSetupComplete] = new AOLSetupComplete();
                        break;
                    case States.SetupComplete:
                        StateForms[(int)States.SetupComplete] = new SetupComplete();
                        break;
                    case States.TooManyAccounts:
                        StateForms[(int)States.TooManyAccounts] = new TooMany();
                        break;
                }
            }
        }

        public States State
        {
            get { return currentState; }
            set
            {
                // Runs before the table check, so a rejected request still builds that page's
                // form.
                InitStates(value);
                // Start skips the table and is accepted from any state: the current page is hidden
                // and the initial form shown again.
                if (value == States.Start)
                {
                    if (currentForm != null)
                        currentForm.Hide();
                    currentState = States.Start;
                    currentForm = initialForm;
                    currentForm.Show();
                    return;
                }
                // Close also skips the table and ends the application.
                if (value == States.Close)
                {
                    currentState = States.Close;
                    Application.Exit();
                    return;
                }

                // With no matching entry the loop ends and nothing changes; for example, asking
                // for SetupComplete while in Start is ignored, since only Other, OtherNon20_2 and
                // OtherAdv_2 lead there.
                foreach (StateTransition transition in StateTable)
                {
                    // The first entry matching both ends wins, so an edge listed twice uses the
                    // earlier title.
                    if (transition.Current == currentState && transition.Next == value)
                    {
                        currentState = value;
                        // Every Next in the current table gets a form in InitStates, so this holds
                        // for all entries; a target without a form would change the state but keep
                        // the old page showing.
                        if (StateForms[(int)transition.Next] != null)
                        {
                            // The initial form is never hidden when leaving it, so the wizard
                            // pages open on top of it.
                            if (currentForm != initialForm) currentForm.Hide();
                            currentForm = StateForms[(int)transition.Next];
                        }
                        if (currentForm != null)
                        {
                            // The entry's name becomes the window title; moving from OtherNon20_1
                            // to OtherNon20_2 sets OtherEmail3's title to "Setup Other E-mail",
                            // replacing its designer title.
                            if (currentState != States.Start)
                                if (transition.Name != null) currentForm.Text = transition.Name;
                            currentForm.Show();
                        }
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// One directed edge of the wizard plus the title to give the target page.
        /// </summary>
        protected struct StateTransition
        {
            public StateTransition(States current, States next, string name)
            {
                Current = current;
                Next = next;
                Name = name;
            }
            public States Current;
            public States Next;
            public string Name;
        }

        /// <summary>
        /// Static, so every StateMachine instance shares the same pages for the life of the
        /// process.
        /// </summary>
        protected static Form[] StateForms = new Form[(int)States.TooManyAccounts + 1];
        /// <summary>
        /// Edges are one-way, so each Back move needs its own reverse entry, such as OtherNon20_2
        /// to OtherNon20_1 for the Back button on OtherEmail3.
        /// </summary>
        protected static StateTransition[] StateTable = {
                                                            new StateTransition(States.Start ,      States.TooManyAccounts, "Mailbox Limit"),

                                                            new StateTransition(States.Start ,  States.AOLTerms,    "Terms of Use"),
                                                            new StateTransition(States.AOLTerms,  States.AOL,       "Sign-In"),
                                                            new StateTransition(States.AOL,     States.AOLSetupComplete,   "Finish & Download"),

                                                            new StateTransition(States.Start ,       States.YahooTerms,    "Terms of Use"),
                                                            new StateTransition(States.YahooTerms,   States.Yahoo,    "Sign-In"),
                                                            new StateTransition(States.Yahoo,       States.YahooAccess,    "Finish & Download"),
                                                            new StateTransition(States.YahooAccess, States.Yahoo,    "Sign-In"),

                                                            new StateTransition(States.Start ,       States.Other,    "Sign-In"),
                                                            new StateTransition(States.Other,       States.SetupComplete,    "Finish & Download"),
                                                            
                                                            new StateTransition(States.Other, States.OtherNon20_1, "Setup Other E-mail"),
                                                            new StateTransition(States.OtherNon20_1,       States.Other,    "Sign-In"),
                                                            
                                                            new StateTransition(States.OtherNon20_1, States.OtherNon20_2, "Setup Other E-mail"),
                                                            new StateTransition(States.OtherNon20_2,       States.OtherNon20_1,    "Setup Other E-mail"),
                                                            
                                                            new StateTransition(States.OtherNon20_2,       States.SetupComplete,    "Finish & Download"),
                                                            new StateTransition(States.OtherNon20_2, States.OtherAdv_1, "Setup Other E-mail"),
                                                            new StateTransition(States.OtherAdv_1, States.OtherNon20_2, "Setup Other E-mail"),
                                                            
                                                            new StateTransition(States.OtherAdv_1, States.OtherAdv_2, "Setup Other E-mail"),
                                                            new StateTransition(States.OtherAdv_2, States.OtherAdv_1, "Setup Other E-mail"),
                                                            
                                                            new StateTransition(States.OtherAdv_2,       States.SetupComplete,    "Finish & Download")
                                                                
                                                        };

    }
}
