namespace PatrullaAguila
{
    using System;
        
    /// <summary>
    /// Used when an entity wants to move
    /// </summary>
    public class EntityMoveRequestEventArgs : EventArgs
    {
        private TipusFormacio formacio;

        /// <summary>
        /// Initializes a new instance of the EntityMoveRequestEventArgs class.
        /// </summary>
        /// <param name="formacio">The formacio to be shown</param>
        public EntityMoveRequestEventArgs(TipusFormacio formacio)
        {
            this.formacio = formacio;
        }

        /// <summary>
        /// Gets the Formacio that will be showed
        /// </summary>
        /// <value>The Formacio will be showed when move event is requested.</value>
        public TipusFormacio Formacio
        {
            get
            {
                return this.formacio;
            }
        }
    }
}
