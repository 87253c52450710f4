/*
 * Maintains an endless road of 30-unit segments. Start places a start sequence and a floor piece
 * at z 0, then two more segments at z 30 and 60. These are random sequences when the Tutorial pref
 * is 1, otherwise a tutorial sequence followed by another start sequence. As old objects pass
 * through this trigger, a new random sequence is spawned one step beyond the farthest segment and
 * the old sequence is destroyed. Floor pieces are moved forward rather than recreated, and
 * collectables are removed. sequencesStartPosition is the shared cursor marking the farthest
 * segment.
 */
using UnityEngine;

public class ObjectDestroyer : MonoBehaviour
{
    public GameObject player;
    public GameObject floorCollection;
    public GameObject sequencesCollection;
    public GameObject startSequence;
    public GameObject tutorialSequence;
    public GameObject[] sequences;
    public GameObject[] floor;
    /// <summary>
    /// Cursor at the z of the farthest spawned segment; every spawn advances it by 30 first, then
    /// places the new object there.
    /// </summary>
    private Vector3 sequencesStartPosition;
    private int selectFloor;

    void Awake()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        sequencesCollection = GameObject.Find("SequencesCollection");
        floorCollection = GameObject.Find("FloorCollection");
    }

    void Start()
    {
        // A single floor prefab is picked per run and reused for every floor piece.
        selectFloor = Random.Range(0, floor.Length);
        sequencesStartPosition = new Vector3(0f, 0f, -30f);
        // -30 plus 30 puts the first segment at z 0.
        sequencesStartPosition += Vector3.forward * 30;
        GameObject sequenceStart = Instantiate(startSequence, sequencesStartPosition, startSequence.transform.rotation) as GameObject;
        sequenceStart.transform.parent = sequencesCollection.transform;
        GameObject floorStart = Instantiate(floor[selectFloor], sequencesStartPosition, floor[selectFloor].transform.rotation) as GameObject;
        floorStart.transform.parent = floorCollection.transform;
        // Both branches add two segments, so the cursor ends at z 60 either way.
        if (PlayerPrefs.GetInt("Tutorial") == 1)
        {
            for (int i = 0; i < 2; i++)
            {
                sequencesStartPosition += Vector3.forward * 30f;
                int selectedSequence = Random.Range(0, sequences.Length);
                GameObject sequence = Instantiate(sequences[selectedSequence], sequencesStartPosition, sequences[selectedSequence].transform.rotation) as GameObject;
                sequence.transform.parent = sequencesCollection.transform;
                GameObject floorPiece = Instantiate(floor[selectFloor], sequencesStartPosition, floor[selectFloor].transform.rotation) as GameObject;
                floorPiece.transform.parent = floorCollection.transform;
            }
        }
        else
        {
            sequencesStartPosition += Vector3.forward * 30f;
            GameObject tutorialSequenceObj = Instantiate(tutorialSequence, sequencesStartPosition, tutorialSequence.transform.rotation) as GameObject;
            tutorialSequenceObj.transform.parent = sequencesCollection.transform;
            GameObject tutorialFloor = Instantiate(floor[selectFloor], sequencesStartPosition, floor[selectFloor].transform.rotation) as GameObject;
            tutorialFloor.transform.parent = floorCollection.transform;

            sequencesStartPosition += Vector3.forward * 30;
            GameObject tutorialSequenceStart = Instantiate(startSequence, sequencesStartPosition, startSequence.transform.rotation) as GameObject;
            tutorialSequenceStart.transform.parent = sequencesCollection.transform;
            GameObject tutorialFloorStart = Instantiate(floor[selectFloor], sequencesStartPosition, floor[selectFloor].transform.rotation) as GameObject;
            tutorialFloorStart.transform.parent = floorCollection.transform;
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Sequence")
        {
            // For example, a cursor at 60 advances to 90 and the new sequence spawns there,
            // keeping the road a fixed number of segments ahead.
            sequencesStartPosition += Vector3.forward*30f;
            int selectedSequence=Random.Range(0,sequences.Length);
            GameObject sequence = Instantiate(sequences[selectedSequence], sequencesStartPosition, sequences[selectedSequence].transform.rotation) as GameObject;
            sequence.transform.parent = sequencesCollection.transform;
            Destroy(col.gameObject);
        }

        if (col.tag == "Floor")
        {
            // Floors are only instantiated in Start; here a passed floor piece jumps to the cursor
            // and is recycled as the farthest piece.
            col.gameObject.transform.position=sequencesStartPosition;
        }
        if (col.tag == "Collectable")
        {
            Destroy(col.gameObject);
        }
    }
}
