using System;

namespace PatrullaAguila
{
    // Tipus del pla de les formacions
    public struct TipusCoordenada
    {
        public int x;
        public int y;
    }

    // Formacions que es poden mostrar
    public enum TipusFormacio
    {
        Cunya = 0,
        Ascua = 1,
        Fletxa = 2,
        SuperMirlo = 3,
        Mirlo = 4,
        Poker = 5,
        Inici = 6,
        Fi = 7
    }

    /// <summary>
    /// Holds the six preset formations, each an array of seven cells indexed by plane number.
    /// </summary>
    public class Formacio
    {
        // Estructura de dades per les formacions
        private TipusCoordenada[] formacioCunya = new TipusCoordenada[7];
        private TipusCoordenada[] formacioAscua = new TipusCoordenada[7];
        private TipusCoordenada[] formacioFletxa = new TipusCoordenada[7];
        private TipusCoordenada[] formacioSuperMirlo = new TipusCoordenada[7];
        private TipusCoordenada[] formacioMirlo = new TipusCoordenada[7];
        private TipusCoordenada[] formacioPoker = new TipusCoordenada[7];

        // Constructors
        public Formacio()
        {
        }

        // Funcio que inicialitzar corretament l'estructura de dades de
        // formacions
        public Boolean inicialitzarFormacions(String fitxer)
        {
            Boolean resultat = false;

            try
            {
                String linia;
                using (System.IO.StreamReader archivo =
                    new System.IO.StreamReader(fitxer))
                {
                    // descartem la primera linia del fitxer
                    linia = archivo.ReadLine();

                    // descartem la segona linia del fitxer
                    linia = archivo.ReadLine();


                    // llegim la formacio cunya
                    for (int i = 0; i < 7; i++)
                    {
                        // Single digits only: a line "3 5" gives x=3, y=5.
                        formacioCunya[i].x = linia[0] - '0';
                        formacioCunya[i].y = linia[2] - '0';
                        linia = archivo.ReadLine();
                    }

                    // llegim la linia blanca
                    linia = archivo.ReadLine();

                    // llegim la formacio ascua
                    for (int i = 0; i < 7; i++)
                    {
                        formacioAscua[i].x = linia[0] - '0';
                        formacioAscua[i].y = linia[2] - '0';
                        linia = archivo.ReadLine();
                    }

                    // llegim la linia blanca
                    linia = archivo.ReadLine();

                    // llegim la formacio fletxa
                    for (int i = 0; i < 7; i++)
                    {
                        formacioFletxa[i].x = linia[0] - '0';
                        formacioFletxa[i].y = linia[2] - '0';
                        linia = archivo.ReadLine();
                    }

                    // llegim la linia blanca
                    linia = archivo.ReadLine();

                    // llegim la formacio super Mirlo
                    for (int i = 0; i < 7; i++)
                    {
                        formacioSuperMirlo[i].x = linia[0] - '0';
                        formacioSuperMirlo[i].y = linia[2] - '0';
                        linia = archivo.ReadLine();
                    }

                    // llegim la linia blanca
                    linia = archivo.ReadLine();

                    // llegim la formacio Mirlo
                    for (int i = 0; i < 7; i++)
                    {
                        formacioMirlo[i].x = linia[0] - '0';
                        formacioMirlo[i].y = linia[2] - '0';
                        linia = archivo.ReadLine();
                    }

                    // llegim la linia blanca
                    linia = archivo.ReadLine();

                    // llegim la formacio Poker
                    for (int i = 0; i < 7; i++)
                    {
                        formacioPoker[i].x = linia[0] - '0';
                        formacioPoker[i].y = linia[2] - '0';
                        linia = archivo.ReadLine();
                    }

                    linia = archivo.ReadLine();
                }



                resultat = true;
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.Message);

                resultat = false;
            }

            return resultat;
        }

        // Funcio que ens retorna un vector amb les coordenades de cada avio
        // en la formacio demanada en mostrar.
        public TipusCoordenada[] obtenir_posicions_formacio(TipusFormacio formacio)
        {
            switch (formacio)
            {
                case TipusFormacio.Cunya:
                    return formacioCunya;
                case TipusFormacio.Ascua:
                    return formacioAscua;
                case TipusFormacio.Fletxa:
                    return formacioFletxa;
                case TipusFormacio.SuperMirlo:
                    return formacioSuperMirlo;
                case TipusFormacio.Mirlo:
                    return formacioMirlo;
                case TipusFormacio.Poker:
                    return formacioPoker;
                // Inici and Fi have no stored cells and return null.
                default:

                    return null;
            }
        }
    }
}
