/*
 * Holds a single job storage mode, starting at the enum's zero value.
 */
namespace BIDIManager.Templates
{
    public class JobStorageTemplate
	{
		private JobStorageMode _mode;
		
		public JobStorageMode Mode {
			get => _mode;
			set => _mode = value;
		}
	}
}
