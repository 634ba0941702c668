/*
 * Carries five public values (an identifier, a title, two point counts and a type), which the
 * constructor sets together from its arguments.
 */
using UnityEngine;

public class Desafio : MonoBehaviour {

	public string identificador;
	public string titulo;
	public int puntos;
	public int puntos_gamecenter;
	public string tipo;
	
	public Desafio(string identificador, string titulo, int puntos, int puntos_gamecenter, string tipo){
		
		this.identificador = identificador;
		this.titulo = titulo;
		this.puntos = puntos;
		this.puntos_gamecenter = puntos_gamecenter;
		this.tipo = tipo;
		
	}
	

}
