using UnityEngine;

public static partial class Tabla
{
	static void RegistrarMemoria()
	{
	}
}
