/*
 * Decodes a skill record that is mostly text: a 2-byte ID, thirteen UTF-16 strings, then two
 * shorts and two single bytes. Each string is a 2-byte character count followed by count*2 bytes,
 * read back to back with no separator. The numeric tail's position is the sum of all thirteen
 * string lengths plus their prefixes. A wrong length prefix therefore shifts every field after it,
 * and the string order must match the writer exactly.
 */
using System;
using System.IO;

namespace Assets.GameLogic.Data {
public class SkillData:Assets.Core.DataManager.DataBase
{
    public short        ID;
    public string       name;
    public string       uidescription;
    public string       description;
    public string       resPath;
    public string       actionName;
    public string       hostEffect;
    public string       hostBindPoint;
    public string       targetObj;
    public string       targetEffect;
    public string       targetBindPoint;
    public string       angryAction;
    public string       angryEffect;
    public string       angryBindPoint;
    public short        moveType;
    public short        useRange;
    public byte         skillType;
    public byte         closeup;

    public short Key()
    {
        return ID;
    }

    public void Decode(MemoryStream s)
    {
        byte[] bits1 = new byte[1],bits2 = new byte[2],bits4 = new byte[4];
        
        s.Read(bits2,0,2);
        ID =  BitConverter.ToInt16(bits2,0);
        s.Read(bits2,0,2);
        // A count of 0 gives an empty string and consumes only the 2-byte prefix. A count of 6
        // consumes 2 + 12 bytes.
        short nameLen = BitConverter.ToInt16(bits2,0);
        byte[] nameBits= new byte[nameLen*2];
        s.Read(nameBits,0,nameLen*2);
        name =  System.Text.Encoding.GetEncoding("unicode").GetString(nameBits);
        s.Read(bits2,0,2);
        short uidescriptionLen = BitConverter.ToInt16(bits2,0);
        byte[] uidescriptionBits= new byte[uidescriptionLen*2];
        s.Read(uidescriptionBits,0,uidescriptionLen*2);
        uidescription =  System.Text.Encoding.GetEncoding("unicode").GetString(uidescriptionBits);
        s.Read(bits2,0,2);
        short descriptionLen = BitConverter.ToInt16(bits2,0);
        byte[] descriptionBits= new byte[descriptionLen*2];
        s.Read(descriptionBits,0,descriptionLen*2);
        description =  System.Text.Encoding.GetEncoding("unicode").GetString(descriptionBits);
        s.Read(bits2,0,2);
        short resPathLen = BitConverter.ToInt16(bits2,0);
        byte[] resPathBits= new byte[resPathLen*2];
        s.Read(resPathBits,0,resPathLen*2);
        resPath =  System.Text.Encoding.GetEncoding("unicode").GetString(resPathBits);
        s.Read(bits2,0,2);
        short actionNameLen = BitConverter.ToInt16(bits2,0);
        byte[] actionNameBits= new byte[actionNameLen*2];
        s.Read(actionNameBits,0,actionNameLen*2);
        actionName =  System.Text.Encoding.GetEncoding("unicode").GetString(actionNameBits);
        s.Read(bits2,0,2);
        // The effect and bind-point strings continue the same pattern: hostEffect, hostBindPoint,
        // targetObj, targetEffect, targetBindPoint, angryAction, angryEffect, angryBindPoint, in
        // that exact order.
        short hostEffectLen = BitConverter.ToInt16(bits2,0);
        byte[] hostEffectBits= new byte[hostEffectLen*2];
        s.Read(hostEffectBits,0,hostEffectLen*2);
        hostEffect =  System.Text.Encoding.GetEncoding("unicode").GetString(hostEffectBits);
        s.Read(bits2,0,2);
        short hostBindPointLen = BitConverter.ToInt16(bits2,0);
        byte[] hostBindPointBits= new byte[hostBindPointLen*2];
        s.Read(hostBindPointBits,0,hostBindPointLen*2);
        hostBindPoint =  System.Text.Encoding.GetEncoding("unicode").GetString(hostBindPointBits);
        s.Read(bits2,0,2);
        short targetObjLen = BitConverter.ToInt16(bits2,0);
        byte[] targetObjBits= new byte[targetObjLen*2];
        s.Read(targetObjBits,0,targetObjLen*2);
        targetObj =  System.Text.Encoding.GetEncoding("unicode").GetString(targetObjBits);
        s.Read(bits2,0,2);
        short targetEffectLen = BitConverter.ToInt16(bits2,0);
        byte[] targetEffectBits= new byte[targetEffectLen*2];
        s.Read(targetEffectBits,0,targetEffectLen*2);
        targetEffect =  System.Text.Encoding.GetEncoding("unicode").GetString(targetEffectBits);
        s.Read(bits2,0,2);
        short targetBindPointLen = BitConverter.ToInt16(bits2,0);
        byte[] targetBindPointBits= new byte[targetBindPointLen*2];
        s.Read(targetBindPointBits,0,targetBindPointLen*2);
        targetBindPoint =  System.Text.Encoding.GetEncoding("unicode").GetString(targetBindPointBits);
        s.Read(bits2,0,2);
        short angryActionLen = BitConverter.ToInt16(bits2,0);
        byte[] angryActionBits= new byte[angryActionLen*2];
        s.Read(angryActionBits,0,angryActionLen*2);
        angryAction =  System.Text.Encoding.GetEncoding("unicode").GetString(angryActionBits);
        s.Read(bits2,0,2);
        short angryEffectLen = BitConverter.ToInt16(bits2,0);
        byte[] angryEffectBits= new byte[angryEffectLen*2];
        s.Read(angryEffectBits,0,angryEffectLen*2);
        angryEffect =  System.Text.Encoding.GetEncoding("unicode").GetString(angryEffectBits);
        s.Read(bits2,0,2);
        short angryBindPointLen = BitConverter.ToInt16(bits2,0);
        byte[] angryBindPointBits= new byte[angryBindPointLen*2];
        s.Read(angryBindPointBits,0,angryBindPointLen*2);
        angryBindPoint =  System.Text.Encoding.GetEncoding("unicode").GetString(angryBindPointBits);
        // The tail is a fixed 6 bytes: moveType and useRange as signed 2-byte values, then
        // skillType and closeup as raw bytes. With every string empty, the whole record is 2 +
        // 13*2 + 6 = 34 bytes.
        s.Read(bits2,0,2);
        moveType =  BitConverter.ToInt16(bits2,0);
        s.Read(bits2,0,2);
        useRange =  BitConverter.ToInt16(bits2,0);
        // Single bytes are taken directly from the buffer without BitConverter, giving values from
        // 0 to 255.
        s.Read(bits1,0,1);
        skillType = bits1[0];
        s.Read(bits1,0,1);
        closeup = bits1[0];
    }
}
}
