/*
 * Checks the main menu through Partida's text listing of buttons and clips: the Trainer button
 * opens the categories, Atras returns, and the link and alert buttons act.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void ElMenuApareceYEntrenarMuestraLasCategorias()
	{
		Partida p=new Partida();
		Assert.Contains("Trainer (button, clip Trainer)",p.Mostrar());
		Assert.Equal("9",Partida.Texto("CompraCerebros/Value"));
		Assert.NotNull(GameObject.Find("Sonidos: "));
		Assert.Null(GameObject.Find("SocialGC"));
		// The screens listed must be sixteen distinct numbers.
		Assert.Equal(16,new HashSet<int>(Partida.Pantallas().ConvertAll(int.Parse)).Count);

		p.Pulsar("Trainer");
		p.Esperar(1);
		string Pantalla=p.Mostrar();
		Assert.Contains("Trainer (button, takes no click, clip TrainerExit)",Pantalla);
		Assert.Contains("Calculo (button, clip Calculo)",Pantalla);
		// PantallaMenu is 2 on the categories screen and 1 back on the menu.
		Assert.Equal(2,BotonesMenu.PantallaMenu);
		p.SinErrores();
	}

	[Fact]
	public void AtrasVuelveDeLasCategoriasAlMenu()
	{
		Partida p=new Partida();
		p.Pulsar("Trainer");
		p.Pulsar("Atras");
		p.Esperar(1);
		string Pantalla=p.Mostrar();
		Assert.Contains("Trainer (button, clip Trainer)",Pantalla);
		Assert.Contains("Calculo (button, clip CalculoExit)",Pantalla);
		Assert.Equal(1,BotonesMenu.PantallaMenu);
		Assert.Null(GameObject.Find("PersonajeConcurso"));
		p.SinErrores();
	}

	[Fact]
	public void LosEnlacesAbrenSusDireccionesYLasAlertasSeMuestran()
	{
		Partida p=new Partida();
		p.Pulsar("MoreGames");
		p.Pulsar("GetApp");
		p.Pulsar("SocialFace");
		p.Pulsar("SocialTwit");
		// Each of the four link buttons opens one address; the second uses the market scheme.
		Assert.Equal(4,Motor.Direcciones.Count);
		Assert.StartsWith("market://",Motor.Direcciones[1]);
		p.Pulsar("MultyPlayer");
		// MultyPlayer and Achievements each show AlertNoAndroid, and CerrarLoad is pressed between
		// them.
		Assert.NotNull(GameObject.Find("AlertNoAndroid"));
		p.Pulsar("CerrarLoad");
		p.Pulsar("Achievements");
		Assert.NotNull(GameObject.Find("AlertNoAndroid"));
		p.SinErrores();
	}
}
