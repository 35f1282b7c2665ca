/*
 * Editor asset listing the pentagrams that make up a song.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName ="new Song" , menuName = "Song")]
public class Song : ScriptableObject {

    public List<Pentagram> pentagramas;
}
