// Tir du bonus jaune (prefab arme2) : il agit comme le tir normal
public class balles2 : balles {
}
