// Stand-in for the Playtomic analytics plugin: no server; each call is logged as a line.
using UnityEngine;

public class Playtomic
{
	static Playtomic_Log Registro=new Playtomic_Log();

	public static Playtomic_Log Log { get { return Registro; } }

	public static void Initialize(long id,string guid,string clave)
	{
		Debug.Log("Playtomic: Initialize "+id);
	}
}

public class Playtomic_Log
{
	public void View()
	{
		Debug.Log("Playtomic: View");
	}

	public void Play()
	{
		Debug.Log("Playtomic: Play");
	}

	public void CustomMetric(string nombre)
	{
		Debug.Log("Playtomic: CustomMetric "+nombre);
	}

	public void CustomMetric(string nombre,string grupo)
	{
		Debug.Log("Playtomic: CustomMetric "+nombre+" "+grupo);
	}
}
