/// <summary>
/// The sounds that ProjectManager plays; each indexes one AudioSource in ProjectManager.sounds.
/// </summary>
public enum SoundName
{
	buttonpress,
	dragdrop,
	baby_crying,
	its_a_boy,
	its_a_girl,
	its_twin,
	triplet,
	cotton,
	spray,
	bandage,
	marker,
	skin_cut,
	remove_layer,
	puch,
	injection,
	injection_break
}
