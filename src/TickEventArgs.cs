namespace PatrullaAguila
{
    using System;

    public class TickEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the TickEventArgs class.
        /// </summary>
        public TickEventArgs()
        {
        }
    }
}
