/*
 * Wraps the FinishRT UI command ID for a given command context.
 */
using MCCommand;

namespace DormeMex.commands
{
    sealed class FinishRTCommand_UI : UIBaseWrapCommand
    {
        public FinishRTCommand_UI( UICommandContext _context ) :
            base( UICommandID.FinishRT, _context ) {
        }
    }
}
