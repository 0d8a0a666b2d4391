/*
 * Runs the find-the-intruder game: a set of board slots is filled with good pieces plus
 * CantidadIntrusos intruders, shuffled, and revealed one by one. While IntrusosIguales is true,
 * all good slots show one piece and all intruder slots show one other piece. Once Reiniciar runs
 * with the counter at 4, later rounds draw different good pieces and intruders from separate
 * pools. Each call to IntrusoEncontrado counts one find; when all intruders are found, colliders
 * are turned off and CrearLogicas is asked for the next round. Piezas is the shuffled list that
 * AplicarPiezas paints slot by slot onto _Piezas.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PiezaLogicaIntruso : MonoBehaviour 
{
    /// <summary>
    /// Board slots, each with a PiezaIntruso, a child SpriteRenderer and Animator, and a
    /// BoxCollider2D.
    /// </summary>
    public GameObject[] _Piezas;
    [Range(1, 3)]
    public int CantidadIntrusos;

    //----------------------------

    private int Encontrados;
    private bool IntrusosIguales;

    private GameObject[] PiezasPosibles;
    private GameObject[] Piezas_Buenas;
    private GameObject[] Piezas_Intrusas;
    private GameObject[] Piezas;
    
    private int[] posiciones;
    /// <summary>
    /// ID of the good piece in the matching-pieces mode, returned by RecuperarID.
    /// </summary>
    private string ID;

    private AudioClip Voz;

    //----------------------------

    void Start() 
    {
        IntrusosIguales = true;       

        CrearPiezas();
    }

    public void IntrusoEncontrado()
    {
        Encontrados++;
        // Uses ==, so finds after the last one don't schedule another round; Siguiente is called
        // by name through Invoke, so renaming it breaks the call silently.
        if (Encontrados == CantidadIntrusos)
        {
            DeshabilitarColliders();
            Invoke("Siguiente", 1.5f);
        }
    }

    public void Siguiente()
    {
        Camera.main.GetComponent<CrearLogicas>().SiguienteIntruso();
    }

    public void Reiniciar()
    {
        // Once the counter reaches 4 the mode switches to different pieces, and nothing sets it
        // back except a new Start.
        if (Camera.main.GetComponent<CrearLogicas>().contador == 4) 
        {
            IntrusosIguales = false;
        }

        CrearPiezas();
    }

    private void CrearPiezas()
    {
        // The find count is reset before each build so a new round counts from zero.
        Encontrados = 0;
        if (IntrusosIguales)
        {
            CrearPiezasIguales();
        }
        else 
        {
            CrearPiezasDistintas();
        }

        //Ordenamos las piezas por que las intrusas aparezcan en lugares diferentes
        Desordenar(Piezas); //Aqui está la lista que va a usar el script

        //Aplicamos las piezas a las posiciones
        AplicarPiezas();

        AnimarPiezas();
    }

    //Aqui creamos la lista de piezas con una pieza buena y una intrusa repetidas
    private void CrearPiezasIguales() 
    {
        //Obtenemos todas las posibles

        PiezasPosibles = DatosJuego.CentroDatos().EstablecerPiezasPosibles(PiezasPosibles);

        //Lista de piezas que tendremos
        Piezas = new GameObject[_Piezas.Length];

        //Aqui obtenemos la posicion de la pieza elegida y la de la intrusa
        int indicePieza = Random.Range(0, PiezasPosibles.Length);
        int indiceIntrusa = Random.Range(0, PiezasPosibles.Length);

        while (indicePieza == indiceIntrusa) 
        {
            indiceIntrusa = Random.Range(0, PiezasPosibles.Length);
        }

        ID = PiezasPosibles[indicePieza].GetComponent<Pieza>().ID;
        

        //Rellenamos la lista con las piezasposibles
        for (int i = 0; i < _Piezas.Length; i++)
        {
            // The first Length minus CantidadIntrusos slots get the good piece and the rest get
            // the intruder; for example, 6 slots with 2 intruders gives good pieces in slots 0 to
            // 3 and intruders in 4 and 5.
            if (i < _Piezas.Length - CantidadIntrusos)
            {
                Piezas[i] = PiezasPosibles[indicePieza];
            }
            else
            {
                Piezas[i] = PiezasPosibles[indiceIntrusa];
            }
        }


        PiezasPosibles = null;
        Resources.UnloadUnusedAssets();
    }


    //Aqui creamos una lista con las posibilidades buenas para colocar en las posiciones correctas
    private void CrearPiezasDistintas() 
    {
        //Cargamos posibilidades de Buen@s
        PiezasPosibles = DatosJuego.CentroDatos().EstablecerPiezasPosibles(PiezasPosibles);

        //Creamos la lista de las piezas
        Piezas_Buenas = new GameObject[_Piezas.Length - CantidadIntrusos];

        // One index per good slot, made distinct by EliminarRepetidos so no good piece repeats.
        posiciones = new int[_Piezas.Length - CantidadIntrusos];

        for (int i = 0; i < _Piezas.Length - CantidadIntrusos; i++)
        {
            posiciones[i] = Random.Range(0, PiezasPosibles.Length);
        }

        EliminarRepetidos(posiciones);

        for (int i = 0; i < _Piezas.Length - CantidadIntrusos; i++)
        {
            Piezas_Buenas[i] = PiezasPosibles[posiciones[i]];

        }

        PiezasPosibles = null;

        //Cargamos posibilidades de intrusos
        PiezasPosibles = DatosJuego.CentroDatos().EstablecerIntrusos_Cantidades(PiezasPosibles);

        //Creamos la lista de las piezas
        Piezas_Intrusas = new GameObject[CantidadIntrusos];
        for (int i = 0; i < CantidadIntrusos; i++)
        {
            posiciones[i] = Random.Range(0, PiezasPosibles.Length);
        }

        EliminarRepetidos(posiciones);

        for (int i = 0; i < CantidadIntrusos; i++)
        {
            Piezas_Intrusas[i] = PiezasPosibles[posiciones[i]];
        }

        PiezasPosibles = null;
        Resources.UnloadUnusedAssets();

        JuntarPiezas();
    }

    /// <summary>
    /// Slot i takes sprite, ID, Tipo and the current-language voice from Piezas[i]; it relies on
    /// Piezas being as long as _Piezas.
    /// </summary>
    private void AplicarPiezas() 
    {
        for (int i = 0; i < _Piezas.Length; i++) 
        {
            _Piezas[i].GetComponent<PiezaIntruso>().GetComponentInChildren<SpriteRenderer>().enabled = true;
            _Piezas[i].GetComponent<PiezaIntruso>().GetComponentInChildren<SpriteRenderer>().sprite = Piezas[i].GetComponent<SpriteRenderer>().sprite;

            _Piezas[i].GetComponent<PiezaIntruso>().ID = Piezas[i].GetComponent<Pieza>().ID;
            _Piezas[i].GetComponent<PiezaIntruso>().Tipo = Piezas[i].GetComponent<Pieza>().Tipo;
            _Piezas[i].GetComponent<PiezaIntruso>().Voz = Piezas[i].GetComponent<Pieza>().VozActual();


        }
    }


    /// <summary>
    /// Triggers each slot's "desaparecer" animation 0.05 s after the previous one, so the slots
    /// leave in order.
    /// </summary>
    public void EsconderPiezas()
    {
        float delay = 0;
        for (int i = 0; i < _Piezas.Length; i++)
        {
            StartCoroutine(EsconderPieza(_Piezas[i].gameObject, delay));
            delay += 0.05f;
        }
    }

    private IEnumerator EsconderPieza(GameObject obj, float delay)
    {
        yield return new WaitForSeconds(delay);
        obj.GetComponentInChildren<Animator>().SetBool("desaparecer", true);
    }

    /// <summary>
    /// Every slot is switched off first and then turned on 0.5 s, 0.6 s, 0.7 s and so on after this
    /// call. The pause button and colliders come back at 1.5 s, after the last slot when there are
    /// up to 11 of them.
    /// </summary>
    private void AnimarPiezas()
    {
        for (int i = 0; i < _Piezas.Length; i++)
        {
            _Piezas[i].SetActive(false);
        }

        float delay = 0.5f;
        for (int i = 0; i < _Piezas.Length; i++)
        {
            StartCoroutine(ActivarPieza(_Piezas[i], delay));
            delay += 0.1f;
        }

        Invoke("ActivarBotonPausaYColliders", 1.5f);
    }

    private IEnumerator ActivarPieza(GameObject obj, float delay)
    {
        yield return new WaitForSeconds(delay);
        obj.SetActive(true);
    }

    private void ActivarBotonPausaYColliders() 
    {
        Camera.main.GetComponent<CrearLogicas>().Ajustes.SetActive(true);
        for (int i = 0; i < _Piezas.Length; i++)
        {
            _Piezas[i].GetComponent<BoxCollider2D>().enabled = true;
        }
    }

    //Aqui juntamos las piezas intrusas y las buenas en una sola lista
    private void JuntarPiezas()
    {
        // Intruders take the first CantidadIntrusos places and good pieces fill the rest in order;
        // Desordenar later mixes them.
        Piezas = new GameObject[_Piezas.Length];
        int cont = 0;
        for (int i = 0; i < Piezas.Length; i++)
        {
            if (i < CantidadIntrusos)
            {
                Piezas[i] = Piezas_Intrusas[i];
            }
            else
            {
                Piezas[i] = Piezas_Buenas[cont];
                cont++;
            }

        }
    }


    //Aqui desordenamos la lista (Algoritmo Fisher-Yates)
    private void Desordenar(GameObject[] lista)
    {
        // Fisher-Yates: walks from the last index down and swaps each entry with one at a random
        // index from 0 to i, since the upper bound is excluded. With 4 entries it swaps at i = 3,
        // 2, 1.
        int n = lista.Length - 1;
        for (int i = n; i > 0; i--)
        {
            int rand = Random.Range(0, i + 1);
            var temp = lista[i];
            lista[i] = lista[rand];
            lista[rand] = temp;
        }
    }


    /// <summary>
    /// Same reroll-until-distinct loop as in PiezaLogicaDoble, but rerolls use the PiezasPosibles
    /// pool loaded at the moment of the call.
    /// </summary>
    private void EliminarRepetidos(int[] vec)
    {
        for (int i = 1; i < vec.Length; i++)//empezamos en 1 por el primer valor de la lista
        {
            bool check = false;

            do
            {
                check = false;
                for (int j = 0; j < vec.Length; j++)
                {
                    if (i != j && vec[i] == vec[j])//El numero de la posicion actual coincide con alguno en la lista
                    {
                        check = true;
                    }
                }
                if (check)
                {
                    vec[i] = Random.Range(0, PiezasPosibles.Length);
                }
                else 
                {
                    check = false;
                }
            }
            while (check);
        }
    }

    //Desactivar colisionadores
    public void DeshabilitarColliders() 
    {
        // Called once all intruders are found, so no slot can be clicked during the 1.5 s before
        // the next round.
        for (int i = 0; i < _Piezas.Length; i++)
        {
            _Piezas[i].GetComponent<BoxCollider2D>().enabled = false;
        }
    }

    public string RecuperarID() 
    {
        return ID;
    }
}
