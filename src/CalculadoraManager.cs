/*
 * Builds a number from on-screen digit presses and forwards it to the result component of the
 * current minigame, chosen by the Componente string. Inicializar must run first so Result points
 * at the object holding that component. EsPosible checks a typed value against the first MaxSumas
 * expected answers using digit rules.
 */
using UnityEngine;

public class CalculadoraManager : MonoBehaviour {

    public static string Valor = " ";
    public static GameObject Result;
    public static float MaxIntervalo = 1f;
    public static float Intervalo;
    public static string EstadoCalculadora;
    public static string Componente;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public static void Inicializar(GameObject Objeto)
    {
        Result = Objeto;
        Valor = " ";
    }

    public static void Calculadora(int Bot)
    {
        // Valor holds a leading space plus at most four digits, so a press when it already has
        // five characters starts over: " 1234" followed by 5 gives " 5".
        if (Valor.Length >= 5)
        {
            Valor = " ";
        }
        SoundManager.GetInstance().PlayEffect("SonidosGenerales/Boton", 1f);

        // int.Parse accepts the leading space, so " 12" becomes 12; if Componente matches none of
        // the three names, digits keep building up but nothing is sent.
        Valor += Bot;
        if (Componente == "SumarManager")
        {
            Result.GetComponent<Resultado>().EnviarResultado(int.Parse(Valor));
        }
        else if (Componente == "ContarBloques")
        {
            Result.GetComponent<ResultadoBloques>().EnviarResultadoTmp(int.Parse(Valor));
        }
        else if (Componente == "DadosManager")
        {
            Result.GetComponent<ResultadoDados>().EnviarResultado(int.Parse(Valor));
        }
    }

    public static bool EsPosible(int ValorActual, int[] SumarDat, int MaxSumas)
    {
        string ValorString = ValorActual.ToString("000");

        for (int i = 0; i < MaxSumas; i++)
        {
            string ValorString2 = SumarDat[i].ToString("000");

            // Padding to three digits picks the rule: 7 gives "007" and matches any answer
            // containing a 7; 12 gives "012" and matches answers whose padded form starts with 1
            // and 2, such as 120 but not 12; a three-digit value needs an exact match.
            if (ValorString[0] == '0' && ValorString[1] == '0')
            {
                if (ValorString[2] == ValorString2[0] || ValorString[2] == ValorString2[1] || ValorString[2] == ValorString2[2])
                {
                    return true;
                }
            }
            else if (ValorString[0] == '0' && ValorString[1] != '0')
            {
                if (ValorString[1] == ValorString2[0] && ValorString[2] == ValorString2[1])
                {
                    return true;
                }
            }
            else if (ValorString[0] != '0')
            {
                if (ValorString[0] == ValorString2[0] && ValorString[1] == ValorString2[1] && ValorString[2] == ValorString2[2])
                {
                    return true;
                }
            }
        }

        return false;
    }

}
