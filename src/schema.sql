-- 产品表: one row a product, read by DatabaseHelper.GetProduct.
CREATE TABLE IF NOT EXISTS Product (
    ProductCode text PRIMARY KEY,
    Var01 text,
    Var02 text,
    Var03 text,
    Var04 text,
    Var05 text,
    Var06 text,
    Var07 text,
    Var08 text,
    Var09 text,
    Var10 text,
    Var11 text,
    Var12 text,
    Var13 text,
    Var14 text,
    Var15 text,
    Var16 text,
    Var17 text,
    Var18 text,
    Var19 text,
    Var20 text
);
