/*
 * Each test starts a fresh Partida, taps the editor and stats buttons by name, and checks what
 * shows by reading the texture names of the character's parts, the saved IQShowCadenaPersonaje
 * preference and the player's Person string. The editor tests check two paths. Saving writes one
 * string that both the player and the Trainer contestant then show. Atras drops the edits. The
 * stats test stores best scores first, then checks that the labels count up to them.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The character editor (a part changed, a colour, the sex, saved or left) and the stats screen.
/// </summary>
public class PersonajeTests
{
	/// <summary>
	/// Asserts compare part choices by texture name, so a path that finds no object throws instead
	/// of failing an assert.
	/// </summary>
	static string Textura(string ruta)
	{
		return GameObject.Find(ruta).renderer.material.mainTexture.name;
	}

	[Fact]
	public void UnPersonajeEditadoSeGuardaYEsElDelJugadorYElDelPlato()
	{
		Partida p=new Partida();
		p.Pulsar("MainCharacter");
		// The starting sex is read from the fresh scene rather than fixed, and the test expects
		// the opposite one after CambioSexo.
		bool EraHombre=Textura("Personaje/Sexo")=="CuerpoHombre";
		string OtroSexo=EraHombre ? "Mujer" : "Hombre";

		p.Pulsar("CambioSexo");
		p.Pulsar("CambioPelo");
		p.Pulsar("CambioPelo");
		Assert.Equal("00",Textura("Personaje/Pelo"));
		// The sex and button textures are checked only after a second, so the sex change is not
		// expected in the frame of the tap.
		p.Esperar(1);
		Assert.Equal("Cuerpo"+OtroSexo,Textura("Personaje/Sexo"));
		Assert.Equal("Botones"+OtroSexo,Textura("PrefabPersonajes/InterFace/BaseBotones2"));
		p.Pulsar("CambioPelo");
		p.Pulsar("CambioPelo");
		p.Pulsar("CambioPelo");
		Assert.Equal("02",Textura("Personaje/Pelo"));
		p.Pulsar("CambioColor");
		Assert.Equal(PersonajesManager.ColoresPelos[1],GameObject.Find("Personaje/Pelo").renderer.material.color);

		p.Pulsar("PrefabPersonajes/InterFace/Guradar");
		string Guardado=PlayerPrefs.GetString("IQShowCadenaPersonaje");
		// The saved string opens with the sex pair, then the hair pair. The sex pair is "02" when
		// the character started as a man and "01" when it started as a woman; the hair pair is
		// "02".
		Assert.Equal((EraHombre ? "02" : "01")+"02",Guardado.Substring(0,4));
		// One CambioColor tap gives colour pair "01" at IdInArrayColorPelo, which matches
		// ColoresPelos[1] shown above.
		Assert.Equal("01",Guardado.Substring(PersonajesManager.IdInArrayColorPelo,2));
		Assert.Equal(Guardado,GameManager.Jugadores[0].Person.CadenaTexto);
		Assert.Null(GameObject.Find("PrefabPersonajes"));
		Assert.Null(GameObject.Find("Personaje"));
		Assert.Equal(Vector3.zero,GameObject.Find("Main Camera").transform.position);

		p.Pulsar("Trainer");
		Assert.Equal("Cuerpo"+OtroSexo,Textura("PersonajeConcurso/Sexo"));
		Assert.Equal("02",Textura("PersonajeConcurso/Pelo"));
		p.SinErrores();
	}

	[Fact]
	public void AtrasSaleDelEditorSinGuardar()
	{
		Partida p=new Partida();
		p.Pulsar("MainCharacter");
		// Saving with no changes gives a baseline string, so the later checks prove that Atras
		// wrote nothing.
		p.Pulsar("PrefabPersonajes/InterFace/Guradar");
		string Guardado=PlayerPrefs.GetString("IQShowCadenaPersonaje");
		p.Pulsar("MainCharacter");
		string Boca=Textura("Personaje/Boca");
		p.Pulsar("CambioBoca");
		p.Pulsar("CambioBoca");
		p.Pulsar("CambioBoca");
		Assert.NotEqual(Boca,Textura("Personaje/Boca"));

		p.Pulsar("PrefabPersonajes/InterFace/Atras");
		Assert.Null(GameObject.Find("PrefabPersonajes"));
		Assert.Null(GameObject.Find("Personaje"));
		Assert.Equal(Guardado,PlayerPrefs.GetString("IQShowCadenaPersonaje"));
		Assert.Equal(Guardado,GameManager.Jugadores[0].Person.CadenaTexto);
		Assert.Equal(Vector3.zero,GameObject.Find("Main Camera").transform.position);
		p.Pulsar("MainCharacter");
		// Reopening the editor shows the saved mouth again, so the discarded edit does not carry
		// over.
		Assert.Equal(Boca,Textura("Personaje/Boca"));
		p.SinErrores();
	}

	[Fact]
	public void LasEstadisticasCuentanHastaLasMejoresPuntuacionesGuardadas()
	{
		Partida p=new Partida();
		Jugador Yo=GameManager.Jugadores[0];
		Yo.SetMaxPuntuacionCategoria(147,"Calculo");
		Yo.SetMaxPuntuacionCategoria(56,"Percepcion");
		Yo.SetMaxPuntuacionGlobal(203);

		p.Pulsar("State");
		p.Esperar(0.5f);
		// Half a second in, the label has not yet reached 00147. After three seconds in all, every
		// label shows its final five-digit value, and a category with no stored best shows 00000.
		Assert.NotEqual("00147",Partida.Texto("PrefabStats/CatCalculo"));
		p.Esperar(2.5f);
		Assert.Equal("00056",Partida.Texto("PrefabStats/CatPercepcion"));
		Assert.Equal("00000",Partida.Texto("PrefabStats/CatLogica"));
		Assert.Equal("00000",Partida.Texto("PrefabStats/CatMemoria"));
		Assert.Equal("00147",Partida.Texto("PrefabStats/CatCalculo"));
		Assert.Equal("00203",Partida.Texto("PrefabStats/Global"));

		p.Pulsar("PrefabStats/Atras");
		Assert.Null(GameObject.Find("PrefabStats"));
		Assert.Null(GameObject.Find("Personaje"));
		Assert.Equal(Vector3.zero,GameObject.Find("Main Camera").transform.position);
		p.SinErrores();
	}
}
