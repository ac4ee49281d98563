namespace libraryForClientAndServer.DataBaseAPI
{
    /// <summary>
    /// Obiekty zalogowanej sesji ERP pobierane wprost z niej.
    /// </summary>
    public static class AvoidActivation
    {
        public static InsERT.Kontrahenci getKontrahenci(InsERT.Subiekt sgt)
        {
            // Each getter only reads a property of the session it is given, so the result belongs
            // to that session's login.
            return sgt.Kontrahenci;
        }

        public static InsERT.SuDokumenty getSuDokumenty(InsERT.Subiekt sgt)
        {
            return sgt.SuDokumenty;
        }

        public static InsERT.FinManager getFinManager(InsERT.Subiekt sgt)
        {
            return sgt.FinManager;
        }

        public static InsERT.DanePodmiotu getDanePodmiotu(InsERT.Subiekt sgt)
        {
            return sgt.DanePodmiotu;
        }
    }
}
