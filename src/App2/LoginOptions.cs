/*
 * Holds a retry count and an enabled flag, set by the constructor through the same setters used
 * later, with the values stored exactly as passed.
 */
namespace App2
{
	internal class LoginOptions
	{
        private int m_iRetries;
        private bool m_Enabled;

        public LoginOptions(int retries, bool enabled)
		{
			// Set the defaults
			SetRetries(retries);
            SetEnabled(enabled);
        }

		public int GetRetries()	{ return m_iRetries; }
		public void	SetRetries(int retries)	{ m_iRetries = retries; }

		public bool IsEnabled() { return m_Enabled; }
        public void SetEnabled(bool enabled) { m_Enabled = enabled; }


    }
}
