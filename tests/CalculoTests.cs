using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The Calculo mini-games besides Sumar, each played after the countdown as a person would, by
/// reading the screen: a right answer raises the round score and a wrong one lowers it; then each
/// game's rules where a fault would hide.
/// </summary>
public class CalculoTests
{
	/// <summary>
	/// The game's objects whose text child (e.g. "NumTxt", "Val") shows a number, by name.
	/// </summary>
	static Dictionary<string,int> Numeros(string hijo)
	{
		Dictionary<string,int> Lista=new Dictionary<string,int>();
		foreach (Transform t in GameObject.Find("PrefabJuegoActual").transform)
		{
			Transform Texto=t.Find(hijo);
			if (Texto!=null && t.gameObject.active)
			{
				Lista[t.name]=int.Parse(Texto.GetComponent<TextMesh>().text);
			}
		}
		return Lista;
	}

	/// <summary>
	/// Names of some of those objects whose numbers add up to the sum, fewest first, at least
	/// minimo of them; null when none do.
	/// </summary>
	static List<string> QueSumen(Dictionary<string,int> numeros,int suma,int minimo=1)
	{
		List<string> Nombres=new List<string>(numeros.Keys);
		for (int Cuantos=minimo;Cuantos<=Nombres.Count;Cuantos++)
		{
			List<string> Eleccion=Elegir(numeros,Nombres,0,Cuantos,suma);
			if (Eleccion!=null)
			{
				return Eleccion;
			}
		}
		return null;
	}

	static List<string> Elegir(Dictionary<string,int> numeros,List<string> nombres,int desde,int cuantos,int suma)
	{
		if (cuantos==0)
		{
			return suma==0 ? new List<string>() : null;
		}
		for (int i=desde;i<nombres.Count;i++)
		{
			if (numeros[nombres[i]]<=suma)
			{
				List<string> Resto=Elegir(numeros,nombres,i+1,cuantos-1,suma-numeros[nombres[i]]);
				if (Resto!=null)
				{
					Resto.Insert(0,nombres[i]);
					return Resto;
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Names of objects taken from the largest down whose numbers go past the sum without ever
	/// adding up to it exactly.
	/// </summary>
	static List<string> QuePasen(Dictionary<string,int> numeros,int suma)
	{
		List<string> Nombres=new List<string>(numeros.Keys);
		Nombres.Sort((a,b) => numeros[b]-numeros[a]);
		List<string> Eleccion=new List<string>();
		int Total=0;
		foreach (string Nombre in Nombres)
		{
			if (Total+numeros[Nombre]!=suma)
			{
				Eleccion.Add(Nombre);
				Total+=numeros[Nombre];
			}
			if (Total>suma)
			{
				return Eleccion;
			}
		}
		return null;
	}

	// RestarHoras (0): the hands turn clockwise from twelve, their z angle being 360 minus that.

	static int Horario()
	{
		int Hora=(int)Math.Round((360-GameObject.Find("ManillaHora").transform.rotation.eulerAngles.z)/30)%12;
		return Hora==0 ? 12 : Hora;
	}

	static int Minutero()
	{
		return (int)Math.Round((360-GameObject.Find("ManillaMinutos").transform.rotation.eulerAngles.z)/6)%60;
	}

	/// <summary>
	/// The offset shown, in minutes, negative when the minus sign is in view (the other sign is
	/// moved up out of view).
	/// </summary>
	static int Desfase()
	{
		string[] Partes=Partida.Texto("PrefabJuegoActual/Txt").Split(':');
		int Minutos=int.Parse(Partes[0])*60+int.Parse(Partes[1]);
		return GameObject.Find("Reto/Rmenos").transform.localPosition.y==0 ? -Minutos : Minutos;
	}

	/// <summary>
	/// The time asked for, in minutes after twelve: the clock's time plus the offset.
	/// </summary>
	static int HoraPedida()
	{
		return ((Horario()%12*60+Minutero()+Desfase())%720+720)%720;
	}

	/// <summary>
	/// Sets the clock with the mouse: letting the minute hand go on twelve moves the hour hand on
	/// one hour, then the minute hand is dragged to the minute.
	/// </summary>
	static void PonerReloj(int minutos)
	{
		minutos=(minutos%720+720)%720;
		int Hora=minutos/60==0 ? 12 : minutos/60;
		int Minuto=minutos%60;
		int Arrastres=0;
		do
		{
			while (Horario()!=Hora || (Minuto==0 && Minutero()!=0))
			{
				Anfitrion.Arrastrar("ManillaMinutos",0,100);
				Assert.True(++Arrastres<40,"the hour hand does not follow");
			}
			if (Minuto!=0)
			{
				double Angulo=(450-6*Minuto)*Math.PI/180;
				Anfitrion.Arrastrar("ManillaMinutos",(float)(100*Math.Cos(Angulo)),(float)(100*Math.Sin(Angulo)));
			}
		}
		while (Horario()!=Hora);
	}

	[Fact]
	public void RestarHorasPuntuaElRelojBienPuestoYRestaElQueNo()
	{
		Partida p=Partida.Empezar("RestarHoras");
		PonerReloj(HoraPedida());
		p.Pulsar("BotonComprobar");
		Assert.Equal(10*7,Partida.Puntos());
		p.Pulsar("BotonComprobar");
		Assert.Equal(0,Partida.Puntos());
		p.SinErrores();
	}

	[Fact]
	public void RestarHorasPideLaHoraExactaYLosMinutosConCincoDeMargen()
	{
		Partida p=Partida.Empezar("RestarHoras");
		int Pedida=HoraPedida();
		PonerReloj(Pedida+(Pedida%60<=50 ? 5 : -5));
		p.Pulsar("BotonComprobar");
		Assert.Equal(10*7,Partida.Puntos());
		Pedida=HoraPedida();
		PonerReloj(Pedida+(Pedida%60<=45 ? 10 : -10));
		p.Pulsar("BotonComprobar");
		Assert.Equal(0,Partida.Puntos());
		PonerReloj(HoraPedida());
		p.Pulsar("BotonComprobar");
		Assert.Equal(10*7,Partida.Puntos());
		PonerReloj(HoraPedida()+60);
		p.Pulsar("BotonComprobar");
		Assert.Equal(0,Partida.Puntos());
		p.SinErrores();
	}

	[Fact]
	public void RestarHorasLlevaYPideLaHoraAlPasarLosMinutosDeUnaHoraAOtra()
	{
		Partida p=Partida.Empezar("RestarHoras");
		bool Lleva=false;
		bool Pide=false;
		for (int Ronda=0;Ronda<20 && !(Lleva && Pide);Ronda++)
		{
			int Minutos=Minutero()+Desfase()%60;
			Lleva|=Minutos>=60;
			Pide|=Minutos<0;
			int Antes=Partida.Puntos();
			PonerReloj(HoraPedida());
			p.Pulsar("BotonComprobar");
			Assert.True(Partida.Puntos()>Antes,"round "+Ronda);
		}
		Assert.True(Lleva && Pide);
		p.SinErrores();
	}

	// QuitarBloques (6): blocks "1".."8" show their number in "NumTxt"; the rest must add up to
	// "TxtReto".

	static int Reto()
	{
		return int.Parse(Partida.Texto("PrefabJuegoActual/TxtReto"));
	}

	static int Sobra(Dictionary<string,int> bloques)
	{
		int Total=0;
		foreach (int Valor in bloques.Values)
		{
			Total+=Valor;
		}
		return Total-Reto();
	}

	static void Quitar(Partida p,List<string> bloques)
	{
		foreach (string Bloque in bloques)
		{
			p.Pulsar("PrefabJuegoActual/"+Bloque);
		}
	}

	[Fact]
	public void QuitarBloquesPuntuaDejarElRetoYRestaQuedarsePorDebajo()
	{
		Partida p=Partida.Empezar("QuitarBloques");
		Dictionary<string,int> Bloques=Numeros("NumTxt");
		Quitar(p,QueSumen(Bloques,Sobra(Bloques)));
		Assert.Equal(1*7,Partida.Puntos());
		Bloques=Numeros("NumTxt");
		Quitar(p,QuePasen(Bloques,Sobra(Bloques)));
		Assert.Equal(0,Partida.Puntos());
		p.SinErrores();
	}

	[Fact]
	public void QuitarBloquesSinLlegarAlRetoNoCuentaYPasarseEsUnSoloFallo()
	{
		Partida p=Partida.Empezar("QuitarBloques");
		Dictionary<string,int> Bloques=Numeros("NumTxt");
		List<string> Dos=QueSumen(Bloques,Sobra(Bloques),2);
		for (int Ronda=0;Dos==null;Ronda++)
		{
			Assert.True(Ronda<6);
			Quitar(p,QueSumen(Bloques,Sobra(Bloques)));
			Bloques=Numeros("NumTxt");
			Dos=QueSumen(Bloques,Sobra(Bloques),2);
		}
		int Antes=Partida.Puntos();
		string Reto=Partida.Texto("PrefabJuegoActual/TxtReto");
		p.Pulsar("PrefabJuegoActual/"+Dos[0]);
		Assert.Equal(Antes,Partida.Puntos());
		Assert.Equal(Reto,Partida.Texto("PrefabJuegoActual/TxtReto"));
		Assert.Null(GameObject.Find("PrefabJuegoActual/"+Dos[0]));
		Quitar(p,Dos.GetRange(1,Dos.Count-1));
		Assert.True(Partida.Puntos()>Antes);
		Antes=Partida.Puntos();
		Bloques=Numeros("NumTxt");
		Quitar(p,QuePasen(Bloques,Sobra(Bloques)));
		Assert.Equal(Antes-1*7,Partida.Puntos());
		p.SinErrores();
	}

	[Fact]
	public void QuitarBloquesSiempreTieneSolucionYElRetoCreceConLaRacha()
	{
		Partida p=Partida.Empezar("QuitarBloques");
		for (int Ronda=0;Ronda<9;Ronda++)
		{
			Dictionary<string,int> Bloques=Numeros("NumTxt");
			if (Ronda<8)
			{
				Assert.InRange(Reto(),5,9);
			}
			else
			{
				Assert.Equal("Normal",GameManager.Jugadores[0].MiDificultad);
				Assert.InRange(Reto(),10,19);
			}
			Assert.True(Sobra(Bloques)>0);
			Quitar(p,QueSumen(Bloques,Sobra(Bloques)));
		}
		p.SinErrores();
	}

	// CuantosHay (7): fish of colour 1 (blue) and 2 (red) swim past; then the button for the
	// colour seen more, or "BtnIgual".

	static int[] Peces()
	{
		int[] Cuantos=new int[3];
		foreach (Transform t in GameObject.Find("PrefabJuegoActual").transform)
		{
			if (t.name.StartsWith("Pez"))
			{
				Cuantos[int.Parse(t.renderer.material.mainTexture.name)]++;
			}
		}
		return Cuantos;
	}

	static string Boton(int[] peces)
	{
		return peces[1]>peces[2] ? "BtnAzul" : (peces[2]>peces[1] ? "BtnRojos" : "BtnIgual");
	}

	[Fact]
	public void CuantosHayPuntuaElColorQueMasPasaYRestaElOtro()
	{
		Partida p=Partida.Empezar("CuantosHay");
		int[] Vistos=Peces();
		p.Esperar(3.5f);
		p.Pulsar(Boton(Vistos));
		Assert.Equal(1*7,Partida.Puntos());
		Vistos=Peces();
		p.Esperar(3.5f);
		p.Pulsar(Boton(Vistos)=="BtnIgual" ? "BtnAzul" : "BtnIgual");
		Assert.Equal(0,Partida.Puntos());
		p.SinErrores();
	}

	[Fact]
	public void CuantosHayEsperaAQueSalganLosPecesYUnEmpateEsIgual()
	{
		Partida p=Partida.Empezar("CuantosHay");
		int[] Vistos=Peces();
		p.Esperar(3.5f);
		bool Empate=false;
		bool Mayoria=false;
		for (int Ola=0;Ola<15 && !(Empate && Mayoria);Ola++)
		{
			int Antes=Partida.Puntos();
			p.Pulsar(Boton(Vistos));
			Assert.True(Partida.Puntos()>Antes);
			Empate|=Vistos[1]==Vistos[2];
			Mayoria|=Vistos[1]!=Vistos[2];
			Vistos=Peces();
			Assert.True(Vistos[1]>0 && Vistos[2]>0);
			Assert.InRange(Vistos[1]+Vistos[2],2,3);
			Assert.Contains("BtnIgual (button, takes no click)",p.Mostrar("PrefabJuegoActual"));
			p.Esperar(3.5f);
			Assert.Equal(new int[3],Peces());
			Assert.Contains("PrefabJuegoActual/BtnIgual (button)",p.Mostrar("PrefabJuegoActual"));
		}
		Assert.True(Empate && Mayoria);
		p.SinErrores();
	}

	// DiferenciaHoras (15): the start time "RD1Text" minus the difference "RD2Text", among
	// "1txt".."3txt" on buttons "1".."3".

	static int Minutos(string hora)
	{
		string[] Partes=hora.Split(':');
		return int.Parse(Partes[0])*60+int.Parse(Partes[1]);
	}

	/// <summary>
	/// The buttons whose time is the start time minus the difference, past midnight if need be.
	/// </summary>
	static List<string> Opciones()
	{
		int Respuesta=(Minutos(Partida.Texto("RD1Text"))-Minutos(Partida.Texto("RD2Text"))+1440)%1440;
		List<string> Botones=new List<string>();
		for (int i=1;i<=3;i++)
		{
			if (Partida.Texto("PrefabJuegoActual/"+i+"/"+i+"txt")==(Respuesta/60).ToString("00")+":"+(Respuesta%60).ToString("00"))
			{
				Botones.Add("PrefabJuegoActual/"+i);
			}
		}
		return Botones;
	}

	[Fact]
	public void DiferenciaHorasPuntuaLaHoraQueQuedaYRestaOtra()
	{
		Partida p=Partida.Empezar("DiferenciaHoras");
		p.Pulsar(Opciones()[0]);
		Assert.Equal(10*7,Partida.Puntos());
		string Buena=Opciones()[0];
		p.Pulsar(Buena=="PrefabJuegoActual/1" ? "PrefabJuegoActual/2" : "PrefabJuegoActual/1");
		Assert.Equal(0,Partida.Puntos());
		p.SinErrores();
	}

	[Fact]
	public void DiferenciaHorasMayorQueLaHoraDaLaVueltaPorMedianoche()
	{
		Partida p=Partida.Empezar("DiferenciaHoras");
		bool Vuelta=false;
		for (int Ronda=0;Ronda<20 && !Vuelta;Ronda++)
		{
			Vuelta=Minutos(Partida.Texto("RD1Text"))<Minutos(Partida.Texto("RD2Text"));
			List<string> Buenas=Opciones();
			Assert.Single(Buenas);
			int Antes=Partida.Puntos();
			p.Pulsar(Buenas[0]);
			Assert.True(Partida.Puntos()>Antes,"round "+Ronda);
		}
		Assert.True(Vuelta);
		p.SinErrores();
	}

	[Fact]
	public void DiferenciaHorasTodasLasOpcionesSonHorasDelDia()
	{
		Partida p=Partida.Empezar("DiferenciaHoras");
		for (int Ronda=0;Ronda<40;Ronda++)
		{
			for (int i=1;i<=3;i++)
			{
				Assert.Matches("^([01][0-9]|2[0-3]):[0-5][0-9]$",Partida.Texto("PrefabJuegoActual/"+i+"/"+i+"txt"));
			}
			p.Pulsar(Opciones()[0]);
		}
		p.SinErrores();
	}

	// ContarMonedas (16): coins "1x" in box 1 and "2x" in box 2, worth by their texture 1, 2, 5,
	// 10, 25 or 50; click the box worth more.

	static readonly int[] Valores={ 0,1,2,5,10,25,50 };

	/// <summary>
	/// Per box: its worth, its number of coins and its lowest and highest coin texture.
	/// </summary>
	static int[,] Cajas()
	{
		int[,] Cajas=new int[3,4];
		Cajas[1,2]=Cajas[2,2]=9;
		foreach (Transform t in GameObject.Find("PrefabJuegoActual").transform)
		{
			if (t.name.Length==2)
			{
				int Caja=t.name[0]-'0';
				int Textura=int.Parse(t.renderer.material.mainTexture.name);
				Cajas[Caja,0]+=Valores[Textura];
				Cajas[Caja,1]++;
				Cajas[Caja,2]=Math.Min(Cajas[Caja,2],Textura);
				Cajas[Caja,3]=Math.Max(Cajas[Caja,3],Textura);
			}
		}
		return Cajas;
	}

	static string Mejor(int[,] cajas)
	{
		return cajas[1,0]>cajas[2,0] ? "Caja1" : "Caja2";
	}

	[Fact]
	public void ContarMonedasDesdeSuPantallaPuntuaLaCajaQueMasValeYRestaLaOtra()
	{
		Partida p=Partida.EnPantalla("Calculo",6,16);
		p.Pulsar("Pantalla6/Game");
		p.Esperar(6);
		Assert.Equal("Jugando",GameManager.Estado);
		p.Pulsar(Mejor(Cajas()));
		Assert.Equal(2*7,Partida.Puntos());
		p.Esperar(0.3f);
		p.Pulsar(Mejor(Cajas())=="Caja1" ? "Caja2" : "Caja1");
		Assert.Equal(0,Partida.Puntos());
		p.SinErrores();
	}

	[Fact]
	public void ContarMonedasNoEmpataYLasCajasSeAcercanConLaRacha()
	{
		Partida p=Partida.Empezar("ContarMonedas");
		p.Esperar(0.3f);
		for (int Ronda=0;Ronda<9;Ronda++)
		{
			int[,] Vistas=Cajas();
			bool Facil=Ronda<8;
			Assert.Equal(Facil ? "Facil" : "Normal",GameManager.Jugadores[0].MiDificultad);
			int Diferencia=Math.Abs(Vistas[1,0]-Vistas[2,0]);
			Assert.InRange(Diferencia,1,Facil ? 80 : 40);
			for (int Caja=1;Caja<=2;Caja++)
			{
				Assert.InRange(Vistas[Caja,1],Facil ? 4 : 5,Facil ? 8 : 6);
				Assert.InRange(Vistas[Caja,2],Facil ? 4 : 3,6);
				Assert.InRange(Vistas[Caja,3],1,Facil ? 6 : 5);
			}
			p.Pulsar(Mejor(Vistas));
			p.Esperar(0.3f);
		}
		p.SinErrores();
	}

	// Operandos (24): "Num1" ? "Num2" (? "Num3") = "Resultado"; buttons "Botones/0".."3" are
	// +, -, x and /.

	static int Operar(int operador,int a,int b)
	{
		switch (operador)
		{
			case 0:
				return a+b;
			case 1:
				return a-b;
			case 2:
				return a*b;
		}
		return b!=0 && a%b==0 ? a/b : int.MinValue;
	}

	/// <summary>
	/// The operators that make the formula on screen true, in the order they are pressed.
	/// </summary>
	static List<int> Operadores()
	{
		GameObject Formula=GameObject.Find("PrefabJuegoActual/Formula1(Clone)") ?? GameObject.Find("PrefabJuegoActual/Formula2(Clone)");
		Func<string,string> Texto=n => Formula.transform.Find(n).GetComponent<TextMesh>().text.Trim('(',')','=');
		int A=int.Parse(Texto("Num1"));
		int B=int.Parse(Texto("Num2"));
		int Resultado=int.Parse(Texto("Resultado"));
		for (int i=0;i<4;i++)
		{
			if (Formula.name=="Formula2(Clone)" && Operar(i,A,B)==Resultado)
			{
				return new List<int> { i };
			}
			for (int j=0;j<4 && Formula.name=="Formula1(Clone)";j++)
			{
				if (Operar(j,Operar(i,A,B),int.Parse(Texto("Num3")))==Resultado)
				{
					return new List<int> { i,j };
				}
			}
		}
		return null;
	}

	static void Contestar(Partida p,List<int> operadores)
	{
		foreach (int Operador in operadores)
		{
			p.Pulsar("PrefabJuegoActual/Botones/"+Operador);
		}
		p.Esperar(0.5f);
	}

	[Fact]
	public void OperandosPuntuaElOperadorQueCuadraYRestaOtro()
	{
		Partida p=Partida.Empezar("Operandos");
		Assert.Contains("Botones/3 (button, takes no click)",p.Mostrar("PrefabJuegoActual/Botones"));
		Contestar(p,Operadores());
		Assert.Equal(1*7,Partida.Puntos());
		Contestar(p,new List<int> { 1-Operadores()[0] });
		Assert.Equal(0,Partida.Puntos());
		p.SinErrores();
	}

	[Fact]
	public void OperandosConRachaTraeFormulasDeDosOperadoresQueSePulsanEnOrden()
	{
		Partida p=Partida.Empezar("Operandos");
		for (int i=0;i<20;i++)
		{
			Contestar(p,Operadores());
		}
		Assert.Equal("Dificil",GameManager.Jugadores[0].MiDificultad);
		for (int i=0;GameObject.Find("PrefabJuegoActual/Formula1(Clone)")==null;i++)
		{
			Assert.True(i<10);
			Contestar(p,Operadores());
		}
		List<int> Dos=Operadores();
		int Antes=Partida.Puntos();
		p.Pulsar("PrefabJuegoActual/Botones/"+Dos[0]);
		Assert.Equal(Antes,Partida.Puntos());
		Assert.Contains("Operando1 ["+Dos[0]+"]",p.Mostrar("PrefabJuegoActual"));
		p.Pulsar("PrefabJuegoActual/Botones/"+Dos[1]);
		Assert.True(Partida.Puntos()>Antes);
		p.Esperar(0.5f);
		for (int i=0;GameObject.Find("PrefabJuegoActual/Formula1(Clone)")==null;i++)
		{
			Assert.True(i<10);
			Contestar(p,Operadores());
		}
		Dos=Operadores();
		Antes=Partida.Puntos();
		Contestar(p,new List<int> { Dos[0],Dos[1]==0 ? 2 : 0 });
		Assert.True(Partida.Puntos()<Antes);
		Assert.Equal("Normal",GameManager.Jugadores[0].MiDificultad);
		p.SinErrores();
	}

	// Combinaciones (26): tiles "0".."24" show a number in "Val"; tap tiles adding up to
	// "Retotxt". A tapped tile hides; tiles are tapped by name, as an old hidden tile may keep it.

	static int Objetivo()
	{
		return int.Parse(Partida.Texto("PrefabJuegoActual/Retotxt"));
	}

	static void Tocar(Partida p,List<string> fichas)
	{
		foreach (string Ficha in fichas)
		{
			p.Pulsar(Ficha);
		}
	}

	[Fact]
	public void CombinacionesPuntuaLaSumaJustaYRestaPasarse()
	{
		Partida p=Partida.Empezar("Combinaciones");
		Tocar(p,QueSumen(Numeros("Val"),Objetivo()));
		Assert.Equal(5*7,Partida.Puntos());
		Tocar(p,QuePasen(Numeros("Val"),Objetivo()));
		Assert.Equal(0,Partida.Puntos());
		p.SinErrores();
	}

	[Fact]
	public void CombinacionesEsperaPorDebajoDevuelvePasandoseYLasFichasNuevasSeVanConElJuego()
	{
		Partida p=Partida.Empezar("Combinaciones");
		List<string> Dos=QueSumen(Numeros("Val"),Objetivo(),2);
		for (int Ronda=0;Dos==null;Ronda++)
		{
			Assert.True(Ronda<6);
			Tocar(p,QueSumen(Numeros("Val"),Objetivo()));
			Dos=QueSumen(Numeros("Val"),Objetivo(),2);
		}
		int Antes=Partida.Puntos();
		p.Pulsar(Dos[0]);
		Assert.Equal(Antes,Partida.Puntos());
		Assert.Null(GameObject.Find(Dos[0]));
		Tocar(p,Dos.GetRange(1,Dos.Count-1));
		Assert.True(Partida.Puntos()>Antes);
		foreach (string Ficha in Dos)
		{
			Assert.Equal("PrefabJuegoActual",GameObject.Find(Ficha).transform.parent.name);
		}

		Dictionary<string,int> Fichas=Numeros("Val");
		List<string> Pasan=QuePasen(Fichas,Objetivo());
		Antes=Partida.Puntos();
		Tocar(p,Pasan);
		Assert.True(Partida.Puntos()<Antes);
		Assert.Equal(Fichas,Numeros("Val"));

		p.Esperar(60);
		Assert.Equal("GameOver",GameManager.Estado);
		for (int i=0;i<25;i++)
		{
			Assert.Null(GameObject.Find(""+i));
		}
		p.SinErrores();
	}

	/// <summary>
	/// The level change restarts the round inside the answer's last tap, so the tiles tapped stay
	/// hidden beside the new ones of their names: each tile on screen still takes a click by path.
	/// </summary>
	[Fact]
	public void CombinacionesTrasCambiarDeNivelCadaFichaVistaSePulsaPorSuRuta()
	{
		Partida p=Partida.Empezar("Combinaciones");
		while (GameManager.Jugadores[0].MiDificultad=="Facil")
		{
			Tocar(p,QueSumen(Numeros("Val"),Objetivo()));
		}
		foreach (string Ficha in Numeros("Val").Keys)
		{
			p.Pulsar("PrefabJuegoActual/"+Ficha);
		}
		p.SinErrores();
	}
}
