/*
 * Holds the main form and builds one UICommandsFactory for it at construction; the Commands
 * property returns that same instance on every call.
 */
namespace DormeMex.controllers
{
	public class MainController
	{
		
		private readonly commands.UICommandsFactory commands;
		
		private readonly MainForm mainForm;
		
		public MainController(MainForm _mainForm)
		{
			this.mainForm = _mainForm;
            commands = new commands.UICommandsFactory(this.mainForm);
		}
		
		public commands.ICommandsCollection Commands
		{
			get
			{
				return commands;
			}
		}
    }
}
