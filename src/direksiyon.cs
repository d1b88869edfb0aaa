/*
 * Turns touch drags on an on-screen steering wheel into a steering angle, which EgimiAl hands to
 * the car code. Update takes hold of a finger whose touch begins inside the wheel rectangle. It
 * then follows that finger, adding the change in the finger's angle around the wheel centre,
 * clamped to plus or minus maksimumDonusAcisi. While no finger holds the wheel, the angle eases
 * back toward zero at direksiyonDuzelmeHizi degrees per second. OnGUI draws the wheel texture
 * rotated by the current angle.
 */
using UnityEngine;

[System.Serializable]
public class direksiyon : MonoBehaviour
{
    // Direksiyonun dönüş açısı
    public float maksimumDonusAcisi = 500;

    // direksiyonun ekranda ki boyutu
	public float direksiyonEbat = 195;

    // kullanici tarafından ayarlanacak pivot kaydirmasi
    public Vector2 deltaPivot = Vector2.zero;

    // direksiyon'un düzelme hızı
    public float direksiyonDuzelmeHizi = 400;

	// direksiyonun texture'si
	public Texture2D direksiyonTexture;
	private float direksiyonEgim = 0;
	private bool direksiyonTutuluyor = false;
	private Rect direksiyonKonum;
	private Vector2 direksiyonMerkez;
	private float direksiyonEskiEgim;
    private int parmakId = -1;

    public pauseMenu PauseMenu;

    // Use this for initialization
    public virtual void  Start () 
	{
		direksiyonTutuluyor = false;
		// The x term simplifies to 15, so the wheel sits 15 pixels from the left and bottom edges,
		// in GUI coordinates where y grows downward.
		direksiyonKonum = new Rect(Screen.width - direksiyonEbat - (Screen.width - direksiyonEbat - 15), Screen.height - direksiyonEbat - 15, direksiyonEbat, direksiyonEbat);
		// The centre is kept in touch coordinates, where y grows upward, hence the flipped y, so
		// it can be compared with Touch.position directly.
		direksiyonMerkez = new Vector2(direksiyonKonum.x + direksiyonKonum.width * 0.5f, Screen.height - direksiyonKonum.y - direksiyonKonum.height * 0.5f);	
		direksiyonEgim = 0;

        PauseMenu = (pauseMenu)GetComponent(typeof(pauseMenu));
    }

    // Egim degeri araba koduna dönen deger
    public virtual float EgimiAl () { return direksiyonEgim; }


    

    public virtual void Update()
    {
        // Rebuilt every frame, so the hit area follows a change in screen height.
        direksiyonKonum = new Rect(Screen.width - direksiyonEbat - (Screen.width - direksiyonEbat - 15), Screen.height - direksiyonEbat - 15, direksiyonEbat, direksiyonEbat);

        if (direksiyonTutuluyor)
        {
            // If the tracked finger is missing from this frame's touches, toplam stays at (0,0).
            Vector2 toplam=new Vector2();
            foreach (Touch t in Input.touches)
            {
                if (t.fingerId == parmakId)
                {
                    toplam = t.position;
                    if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled)
                        direksiyonTutuluyor = false;
                }
            }

            // Vector2.Angle has no sign (0 to 180), so the branch below picks the direction: a
            // finger left of the centre adds the change and a finger right of it subtracts.
            float Egim = Vector2.Angle(Vector2.up, toplam - direksiyonMerkez);
            // Within 20 pixels of the centre, tiny moves swing the angle sharply, so such
            // positions leave the wheel unturned.
            if (!(Vector2.Distance(toplam, direksiyonMerkez) <= 20))
            {
                if (toplam.x <= direksiyonMerkez.x)
                    direksiyonEgim += Egim - direksiyonEskiEgim;
                else
                    direksiyonEgim -= Egim - direksiyonEskiEgim;
            }

            // For example, with the default limit of 500, an angle that reaches 520 is held at
            // 500.
            if (direksiyonEgim > maksimumDonusAcisi)
                direksiyonEgim = maksimumDonusAcisi;
            else if (direksiyonEgim < -maksimumDonusAcisi)
                direksiyonEgim = -maksimumDonusAcisi;

            // Stored even when the dead zone skipped the update, so the next frame's change is
            // measured from this position.
            direksiyonEskiEgim = Egim;
        }
        else
        {
            foreach (Touch t in Input.touches)
            {
                if (t.phase == TouchPhase.Began)
                {
                    // The touch y is flipped into GUI space to match direksiyonKonum.
                    if (direksiyonKonum.Contains(new Vector2(t.position.x, Screen.height - t.position.y)))
                    {
                        direksiyonTutuluyor = true;
                        // This starting angle makes the first frame's change relative to the point
                        // where the wheel was grabbed.
                        direksiyonEskiEgim = Vector2.Angle(Vector2.up, t.position - direksiyonMerkez);
                        parmakId = t.fingerId;
                    }
                }
            }

            if (!Mathf.Approximately(0, direksiyonEgim))
            {
                // Example: at 400 degrees per second and 0.02 s per frame, the step is 8; an angle
                // of 5 snaps to 0 instead of overshooting to -3.
                float duzelme = direksiyonDuzelmeHizi * Time.deltaTime;
                if (Mathf.Abs(duzelme) > Mathf.Abs(direksiyonEgim))
                    direksiyonEgim = 0;
                else if (direksiyonEgim > 0)
                    direksiyonEgim -= duzelme;
                else
                    direksiyonEgim += duzelme;
            }
        }
    }

	public virtual void  OnGUI()
	{
		Matrix4x4 Matris = GUI.matrix;
        // Rotates by the negated angle around the rect centre shifted by deltaPivot. The saved
        // matrix is put back afterwards so later GUI drawing is not rotated.
        GUIUtility.RotateAroundPivot(-direksiyonEgim, direksiyonKonum.center + deltaPivot);
        GUI.DrawTexture(direksiyonKonum, direksiyonTexture);
        GUI.matrix = Matris;
	}
}
