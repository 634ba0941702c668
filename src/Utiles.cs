using UnityEngine;

public class Utiles : MonoBehaviour {

    
    //Funciones para trabajar con arreglos de objetos y arreglos de enteros
    public static int ValorInitArray = -999;

    public static bool inarray(int needle, int[] Arreglo, bool debug=false)
    {
        for (int i = 0; i < Arreglo.Length; i++)
        {
                if (Arreglo[i] == needle)
                {
                    return true;
                }
       }
        return false;
    }
    /// <summary>
    /// Returns the first matching index, or -1 when the value is absent.
    /// </summary>
    public static int getPosArray(int needle, int[] Arreglo, bool debug = false)
    {
        for (int i = 0; i < Arreglo.Length; i++)
        {
            if (Arreglo[i] == needle)
            {
                return i;
            }
        }
        return -1;
    }
    //Poner el array a valores que no queremos o que no sean posibles
    public static void IniciarArray(int[] Arreglo)
    {
        for (int i = 0; i < Arreglo.Length; i++)
        {
            Arreglo[i] = ValorInitArray;
        }
    }

    //Funcion Inarray pero en Strings
    public static bool inarrayString(string needle, string[] Arreglo)
    {
        for (int i = 0; i < Arreglo.Length; i++)
        {
            if (Arreglo[i] == needle)
            {
                return true;
            }
        }
        return false;
    }

    //Funcion que ordena los array de menor a mayor
    //Pasos.
    //Si el elemento que este mirando es distinto al ValorInitArray y el siguiente elemento que mire no es igual
    //a ValorInitArray y es menor que el anterior se intercambian las posiciones
    public static void OrdenarArrayInts(int[] ArrayInts)
    {
        bool swapped = true;
        while (swapped)
        {
            swapped = false;
            for (int i = 0; i < ArrayInts.Length - 1; i++)
            {
                // A pair is swapped only when neither side is the sentinel. Sentinels therefore
                // stay in place, and values on either side of one are never compared: {5, -999, 1}
                // stays unchanged. Arrays of length 0 or 1 are left as they are.
                if (ArrayInts[i] != ValorInitArray && ArrayInts[i+1] != ValorInitArray && ArrayInts[i] > ArrayInts[i + 1])
                {
                    int intAux = ArrayInts[i + 1];
                    ArrayInts[i + 1] = ArrayInts[i];
                    ArrayInts[i] = intAux;
                    swapped = true;
                }
            }
        }
    }

    //Me devuelve la primera posición del array que no tiene valores
    public static int UltimoArray(int[] MyArray)
    {
        for (int i = 0; i < MyArray.Length; i++)
        {
            // Returns the first empty slot, or -1 when the array is full.
            if (MyArray[i] == ValorInitArray)
            {
                return i;
            }
        }
        return -1;
    }

    //Función que devuelve el número de posiciones que están distintas de ValorInitArray
    public static int ContadorArray(int[] MyArray)
    {
        int counter = 0;
        for (int i = 0; i < MyArray.Length; i++)
        {
            if (MyArray[i] != ValorInitArray)
            {
                counter++;
            }
        }

        return counter;
    }

    /// <summary>
    /// Fisher–Yates shuffle of cantidad elements. Random.Range with integers excludes the upper
    /// bound, so every slot from i to the last one can be picked.
    /// </summary>
    public static void Shuffle(int[] ints, int cantidad, bool EmpiezaEnUno)
    {
        int swap;
        if(!EmpiezaEnUno){
            for (int i = 0; i < cantidad; i++)
            {

                swap = ints[i];
                int randomIndex = UnityEngine.Random.Range(i, cantidad);
                ints[i] = ints[randomIndex];
                ints[randomIndex] = swap;
            }
        }
        else
        {
            // Shuffles indices 1 to cantidad and leaves index 0 untouched, so the array needs at
            // least cantidad + 1 elements. For example, cantidad 3 shuffles ints[1] to ints[3].
            for (int i = 1; i < cantidad+1; i++)
            {
                swap = ints[i];
                int randomIndex = UnityEngine.Random.Range(i, cantidad+1);
                ints[i] = ints[randomIndex];
                ints[randomIndex] = swap;
            }
        }
    }

    public static void ShuffleFloat(float[] ints, int cantidad, bool EmpiezaEnUno)
    {
        float swap;
        if (!EmpiezaEnUno)
        {
            for (int i = 0; i < cantidad; i++)
            {

                swap = ints[i];
                int randomIndex = UnityEngine.Random.Range(i, cantidad);
                ints[i] = ints[randomIndex];
                ints[randomIndex] = swap;
            }
        }
        else
        {
            for (int i = 1; i < cantidad + 1; i++)
            {
                swap = ints[i];
                int randomIndex = UnityEngine.Random.Range(i, cantidad + 1);
                ints[i] = ints[randomIndex];
                ints[randomIndex] = swap;
            }
        }
    }

    public static void ShuffleVector3(Vector3[] ints, int cantidad, bool EmpiezaEnUno = false)
    {
        Vector3 swap;
        if (!EmpiezaEnUno)
        {
            for (int i = 0; i < cantidad; i++)
            {

                swap = ints[i];
                int randomIndex = UnityEngine.Random.Range(i, cantidad);
                ints[i] = ints[randomIndex];
                ints[randomIndex] = swap;
            }
        }
        else
        {
            for (int i = 1; i < cantidad + 1; i++)
            {
                swap = ints[i];
                int randomIndex = UnityEngine.Random.Range(i, cantidad + 1);
                ints[i] = ints[randomIndex];
                ints[randomIndex] = swap;
            }
        }
    }

}
