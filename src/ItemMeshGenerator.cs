/*
 * Builds Unity meshes for item models: a textured cube for block items and a flat textured quad
 * for other items. Both builders reuse the vertex, index, UV and color lists held by the instance
 * and clear them at the start of each call, so one generator must not build two meshes at once.
 * GenBlockMesh emits six faces through the private GenFace, each adding four vertices, colors and
 * UVs plus two triangles. It then assigns the mesh and the block's material to the MeshFilter.
 * GenPlaneMesh emits one quad through the public GenFace and assigns only vertices, triangles and
 * UVs.
 */
using UnityEngine;
using System.Collections.Generic;

//인벤토리, 작업대에 표시되는 모델, 손에 들린 모델 등의 메쉬 및 매터리얼 렌더러를 만든다. 
public class ItemMeshGenerator
{
    // 메시의 인덱스
    int blockGenIndex;
    // 메시의 색상
    List<Color32> blockColors = new List<Color32>();
    // 메시의 인덱스
    List<int> blockIndices = new List<int>();
    // 큐브 각 꼭지점 포지션
    Vector3[] blockPosList = new Vector3[8]
                            {   new Vector3(-0.5f,-0.5f,-0.5f),
                                new Vector3(-0.5f,0.5f,-0.5f),
                                new Vector3(0.5f,0.5f,-0.5f),
                                new Vector3(0.5f,-0.5f,-0.5f),
                                new Vector3(-0.5f,-0.5f,0.5f),
                                new Vector3(-0.5f,0.5f,0.5f),
                                new Vector3(0.5f,0.5f,0.5f),
                                new Vector3(0.5f,-0.5f,0.5f)};
    // UV값 = UV좌표
    List<Vector2> blockUVs = new List<Vector2>();
    // 메시의 정점
    List<Vector3> blockVertices = new List<Vector3>();

    // 아이템의 평면 포지션
    Vector3[] planePosList = new Vector3[4]{
                                  new Vector3(-0.25f,-0.25f,0),
                                  new Vector3(-0.25f,0.25f,0),
                                  new Vector3(0.25f,0.25f,0),
                                  new Vector3(0.25f,-0.25f,0)};

    // 아이템의 작은 평면 포지션
    Vector3[] smallPlanePosList = new Vector3[4]{
                            new Vector3(-0.125f,-0.125f,0),
                            new Vector3(-0.125f,0.125f,0),
                            new Vector3(0.125f,0.125f,0),
                            new Vector3(0.125f,-0.125f,0)};

    /// <summary>
    /// Chooses the quad size: Normal spans 0.5 units per side, Small 0.25, both centred on the
    /// origin in the XY plane.
    /// </summary>
    public enum PlaneType
    {
        Small,
        Normal
    };

    // 블록 메쉬를 생성
    public void GenBlockMesh(BlockType blockType, MeshFilter meshFilter)
    {
        Mesh blockMesh = new Mesh();
        blockIndices.Clear();
        blockVertices.Clear();
        blockUVs.Clear();
        blockColors.Clear();
        // blockGenIndex counts vertices already added; resetting it with the lists makes the first
        // face's triangle indices start at 0.
        blockGenIndex = 0;

        // ↓ 블럭면 색 정보 추가
        // 앞쪽
        GenFace(blockPosList[7], blockPosList[6], blockPosList[5], blockPosList[4], blockType, !Block.HasFrontFace(blockType) ? BlockFace.Side : BlockFace.Front);

        // 뒤쪽
        GenFace(blockPosList[0], blockPosList[1], blockPosList[2], blockPosList[3], blockType, !Block.HasFrontFace(blockType) ? BlockFace.Side : BlockFace.Back);

        // 왼쪽
        GenFace(blockPosList[4], blockPosList[5], blockPosList[1], blockPosList[0], blockType, BlockFace.Side);

        // 오른쪽
        GenFace(blockPosList[3], blockPosList[2], blockPosList[6], blockPosList[7], blockType, BlockFace.Side);

        // 윗면
        GenFace(blockPosList[1], blockPosList[5], blockPosList[6], blockPosList[2], blockType, BlockFace.Top);

        // 아래쪽
        GenFace(blockPosList[4], blockPosList[0], blockPosList[3], blockPosList[7], blockType, BlockFace.Bottom);

        // ↓ 인식될 배열 본격적으로 추가

        blockMesh.vertices = blockVertices.ToArray();
        // Unity checks triangle indices against the vertex array already assigned, which is why
        // vertices are set first.
        blockMesh.triangles = blockIndices.ToArray();
        blockMesh.uv = blockUVs.ToArray();
        blockMesh.colors32 = blockColors.ToArray();

        meshFilter.mesh = blockMesh;

        // 첫번째 텍스쳐만 인식될 수 있도록 설정.
        int textIndex = BlockMaterialHolder.blockMaterials[(int)blockType].textureIndexs[0];
        // Only the first entry of the block's textureIndexs picks the material from the holder's
        // array; per-face differences come only from the UVs set in GenFace.
        meshFilter.renderer.material = MonoInstance<BlockMaterialHolder>.instance.obleTro_Fall_Materials[textIndex];
    }

    // 아이템 평면의 면 생성
    public void GenFace(Vector3 pos1, Vector3 pos2, Vector3 pos3, Vector3 pos4, int itemID)
    {
        blockVertices.Add(pos1);
        blockVertices.Add(pos2);
        blockVertices.Add(pos3);
        blockVertices.Add(pos4);

        // Indices are absolute (0 to 3), so this overload fits only the first quad in freshly
        // cleared lists, as GenPlaneMesh ensures; the order 0, 3, 2 then 2, 1, 0 winds opposite to
        // the block faces.
        blockIndices.Add(0);
        blockIndices.Add(3);
        blockIndices.Add(2);
        blockIndices.Add(2);
        blockIndices.Add(1);
        blockIndices.Add(0);

        // The item ID maps through itemUVIndex to a rect in the item UV array, and each corner is
        // pulled 0.001 inward so sampling stays inside that rect.
        Rect itemUv = MonoInstance<ItemMaterialHolder>.instance.obleTro_ItemUV_Array[MonoInstance<ItemMaterialHolder>.instance.itemUVIndex[itemID]].uv;

        // 텍스쳐의 UV값 계산하기

        blockUVs.Add(new Vector2(itemUv.x + 0.001f, itemUv.y + 0.001f));
        blockUVs.Add(new Vector2(itemUv.x + 0.001f, itemUv.y + itemUv.height - 0.001f));
        blockUVs.Add(new Vector2(itemUv.x + itemUv.width - 0.001f, itemUv.y + itemUv.height - 0.001f));
        blockUVs.Add(new Vector2(itemUv.x + itemUv.width - 0.001f, itemUv.y + 0.001f));
    }

    private void GenFace(Vector3 pos1, Vector3 pos2, Vector3 pos3, Vector3 pos4, BlockType blockType, BlockFace blockFace)
    {
        // A block type with no material entry adds nothing, so that face is absent from the mesh
        // and blockGenIndex stays unchanged.
        if (BlockMaterialHolder.blockMaterials[(int)blockType] != null)
        {
            blockVertices.Add(pos1);
            blockVertices.Add(pos2);
            blockVertices.Add(pos3);
            blockVertices.Add(pos4);

            // Colored blocks tint every face and other blocks tint only the top face, using the
            // plain biome's multiplier; remaining faces get white.
            if (Block.blocks[(int)blockType].blockProperty.hasColor || blockFace == BlockFace.Top)
            {
                blockColors.Add(Block.blocks[(int)blockType].ColorMultiplier(Biome.plain, blockType));
                blockColors.Add(Block.blocks[(int)blockType].ColorMultiplier(Biome.plain, blockType));
                blockColors.Add(Block.blocks[(int)blockType].ColorMultiplier(Biome.plain, blockType));
                blockColors.Add(Block.blocks[(int)blockType].ColorMultiplier(Biome.plain, blockType));
            }
            else
            {
                blockColors.Add(Color.white);
                blockColors.Add(Color.white);
                blockColors.Add(Color.white);
                blockColors.Add(Color.white);
            }

            // Offsetting by blockGenIndex makes each face's two triangles use its own four
            // vertices; for example, the third face uses 8, 9, 10 and 10, 11, 8.
            blockIndices.Add(blockGenIndex);
            blockIndices.Add(blockGenIndex + 1);
            blockIndices.Add(blockGenIndex + 2);
            blockIndices.Add(blockGenIndex + 2);
            blockIndices.Add(blockGenIndex + 3);
            blockIndices.Add(blockGenIndex);

            // Falls back to the first UV rect of block material 6 unless the face's numeric value
            // is a valid index into this block type's own UV list.
            Rect blockUv = BlockMaterialHolder.blockMaterials[6].uvs[0];

            if ((byte)blockFace < BlockMaterialHolder.blockMaterials[(int)blockType].uvs.Length)
            {
                blockUv = BlockMaterialHolder.GetUVRect(blockType, (byte)blockFace);
            }
            blockUVs.Add(new Vector2(blockUv.x + 0.001f, blockUv.y + 0.001f));
            blockUVs.Add(new Vector2(blockUv.x + 0.001f, blockUv.y + blockUv.height - 0.001f));
            blockUVs.Add(new Vector2(blockUv.x + blockUv.width - 0.001f, blockUv.y + blockUv.height - 0.001f));
            blockUVs.Add(new Vector2(blockUv.x + blockUv.width - 0.001f, blockUv.y + 0.001f));
            blockGenIndex += 4;
        }
    }

    // 언급된 타입으로 평면 생성
    public void GenPlaneMesh(int itemID, MeshFilter meshFilter, PlaneType planeType)
    {
        Mesh planeMesh = new Mesh();
        // blockColors is neither cleared nor assigned here, so plane meshes carry no vertex
        // colors.
        blockIndices.Clear();
        blockVertices.Clear();
        blockUVs.Clear();
        // ↓ 면의 위치 재지정
        if (planeType == PlaneType.Normal)
        {
            GenFace(planePosList[0], planePosList[1], planePosList[2], planePosList[3], itemID);
        }
        else
        {
            GenFace(smallPlanePosList[0], smallPlanePosList[1], smallPlanePosList[2], smallPlanePosList[3], itemID);
        }

        // ↓ 인식될 배열 본격적으로 추가

        planeMesh.vertices = blockVertices.ToArray();
        planeMesh.triangles = blockIndices.ToArray();
        planeMesh.uv = blockUVs.ToArray();

        meshFilter.mesh = planeMesh;
    }
}
