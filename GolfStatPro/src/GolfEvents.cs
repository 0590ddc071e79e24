/*
 * Provides three application-wide static events: objects changed, club selection carrying a club
 * ID, and help display carrying a help file name. Each event wraps a private static delegate whose
 * add and remove accessors are synchronized. A matching On method invokes every attached handler
 * synchronously, and only if any are attached.
 */
using System;
using System.Runtime.CompilerServices;
namespace GolfStatPro{
    // Handles application's event system
    // declares the delegate that allows the event publication
    // should allow attaching methods
    public class GolfEvents{
        public delegate void ObjectsChangedEventHandler(object sender, System.EventArgs e); 

        private static ObjectsChangedEventHandler ObjectsChangedEventDelegate;

        /// <summary>
        /// Synchronized on static accessors locks on the GolfEvents type, so concurrent subscribes
        /// and unsubscribes cannot lose a handler from the combined delegate.
        /// </summary>
        public static event ObjectsChangedEventHandler ObjectsChangedEvent{ [MethodImpl(MethodImplOptions.Synchronized)] add { ObjectsChangedEventDelegate += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { ObjectsChangedEventDelegate -= value; } }

        public static void OnObjectsChangedEvent(object sender, System.EventArgs e){
            // With no subscribers the delegate field is null, so raising the event does nothing.
            if(ObjectsChangedEventDelegate != null){
                ObjectsChangedEventDelegate(sender, e); // <- fires instantly
            }
        }

        public delegate void ClubSelectionMadeEventHandler(object sender, ClubSelectionMadeEventArgs e);

        public class ClubSelectionMadeEventArgs: System.EventArgs {
            /// <summary>
            /// Carries the selected club's ID; a new arguments object starts with it at zero, so
            /// the sender sets it before raising.
            /// </summary>
            public int clubID;

            public ClubSelectionMadeEventArgs(){}
        }

        ///  Event declared
        private static ClubSelectionMadeEventHandler ClubSelectionMadeEventDelegate;

        /// The event needs to be named to use in classes - back to back publication
        public static event ClubSelectionMadeEventHandler ClubSelectionMadeEvent{ [MethodImpl(MethodImplOptions.Synchronized)] add { ClubSelectionMadeEventDelegate += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { ClubSelectionMadeEventDelegate -= value; } }

        /// Raise the event
        public static void OnClubSelectionMadeEvent(object sender, ClubSelectionMadeEventArgs e) {			
            if(ClubSelectionMadeEventDelegate != null){ClubSelectionMadeEventDelegate(sender, e);};
        }


        // Display help event
        public delegate void DisplayHelpEventHandler(object sender, DisplayHelpEventArgs e);

        public class DisplayHelpEventArgs: System.EventArgs {
            /// <summary>
            /// Name of the help file to show; null until the sender assigns it.
            /// </summary>
            public string helpFile;

            public DisplayHelpEventArgs(){}
        }

        ///  Event declared
        private static DisplayHelpEventHandler DisplayHelpEventDelegate;
        public static event DisplayHelpEventHandler DisplayHelpEvent{ [MethodImpl(MethodImplOptions.Synchronized)] add { DisplayHelpEventDelegate += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { DisplayHelpEventDelegate -= value; } }

        /// Raise the event
        public static void OnDisplayHelpEvent(object sender, DisplayHelpEventArgs e) {			
            // Handlers run in subscription order on the caller's thread before this returns.
            if(DisplayHelpEventDelegate != null){DisplayHelpEventDelegate(sender, e);};
        }

    }
}
