using System;
using System.IO;
using UnityEngine;

/// <summary>
/// The start: builds the "Menu" scene and reads one command a line on standard input. The
/// PlayerPrefs are kept in a file (the first argument, or PlayerPrefs.txt here) between runs.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		string Archivo=args.Length>0 ? args[0] : "PlayerPrefs.txt";
		PlayerPrefs.Cargar(Archivo);
		Anfitrion.Iniciar();
		PlayerPrefs.Guardar(Archivo);
		string Linea;
		while ((Linea=Console.ReadLine())!=null)
		{
			Motor.Escribir("> "+Linea);
			bool Seguir=Anfitrion.Ejecutar(Linea);
			PlayerPrefs.Guardar(Archivo);
			if (!Seguir)
			{
				break;
			}
		}
		return 0;
	}
}
