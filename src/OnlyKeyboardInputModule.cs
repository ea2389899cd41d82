/*
 * Overrides processing so that only update, move and submit events go to the selected object, in
 * that order. No pointer or cancel events are handled.
 */
using UnityEngine.EventSystems;

public class OnlyKeyboardInputModule : StandaloneInputModule
{
	public override void Process()
	{
        bool usedEvent = SendUpdateEventToSelectedObject();

			if (eventSystem.sendNavigationEvents)
			{
				if (!usedEvent)
                    usedEvent |= SendMoveEventToSelectedObject();

				if (!usedEvent)
                    SendSubmitEventToSelectedObject();
			}
	  }

}
